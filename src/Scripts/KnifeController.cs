/*
 * Moves a knife sprite up and down with the arrow keys between two limit meshes, and times how
 * long it touches the bottom limit while the wheel spins faster than wheelVel. After maxGrindTime
 * seconds it shows the stop button and starts a reaction timer. The next Up press scores 0 to 3 by
 * its speed, adds that to the stored "score" preference and shows the next-duty button.
 */
using UnityEngine;
using UnityEngine.UI;

public class KnifeController : MonoBehaviour
{

    public float finalScore;
    public float maxGrindTime = 10f;
    public GameObject nextDutyButton;
    public float wheelVel = 8f;
    public WheelController wc;
    public GameObject limitBotton;
    public GameObject limitTop;

    public float movingSpeed = 1f;

    public Text grindTimeText;
    public GameObject stopButton;

    float grindTime;
    public float scoreTime;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKey(KeyCode.UpArrow) && !limitTop.transform.GetComponent<MeshRenderer>().bounds.Intersects(
                transform.GetComponent<SpriteRenderer>().bounds)){
                Vector3 pos = transform.position;
                pos.y += movingSpeed * Time.deltaTime;
                transform.position = pos;
        }
        else if(Input.GetKey(KeyCode.DownArrow)){
            if(!limitBotton.transform.GetComponent<MeshRenderer>().bounds.Intersects(
                transform.GetComponent<SpriteRenderer>().bounds)){
                Vector3 pos = transform.position;
                pos.y -= movingSpeed * Time.deltaTime;
                transform.position = pos;
            }
            
        }
        if(limitBotton.transform.GetComponent<MeshRenderer>().bounds.Intersects(
            transform.GetComponent<SpriteRenderer>().bounds)){
                if(wc.actualVelocity> wheelVel){
                    // A grindTime of zero means grinding has not started; leaving the bottom limit
                    // resets it, so the count starts over.
                    if(grindTime == 0){
                        grindTime = Time.time;
                    }else if(Time.time - grindTime > maxGrindTime){
                        stopButton.SetActive(true);
                        // Set only once, so the reaction window starts when the grind first
                        // completes.
                        if(scoreTime == 0){
                            scoreTime = Time.time;
                        }
                    }
                }
        }else{
            grindTime = 0;
        }

        // While nextDutyButton is active, no further score is added.
        if(scoreTime > 0 && !nextDutyButton.activeSelf){
            if(Input.GetKeyDown(KeyCode.UpArrow)){
                grindTimeText.text = (Time.time - scoreTime).ToString();
                // For example, a press 0.3 seconds after scoreTime falls through to 2.
                if(Time.time - scoreTime < 0.2f){
                    finalScore = 3;
                }else if(Time.time - scoreTime < 0.4f){
                    finalScore = 2;
                }else if(Time.time - scoreTime < 0.8f){
                    finalScore = 1;
                }else{
                    finalScore = 0;
                }

                // GetFloat returns 0 when "score" was never saved.
                finalScore += PlayerPrefs.GetFloat("score");
                PlayerPrefs.SetFloat("score",finalScore);
                nextDutyButton.SetActive(true);
            }
        }
    }
}
