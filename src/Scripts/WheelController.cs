/*
 * Spins the object on its z axis, faster the quicker the left and right arrows alternate, with the
 * spin fading each frame.
 */
using UnityEngine;

public class WheelController : MonoBehaviour
{
    public float defaultVelocity = 1f;
    bool leftFlag = true;
    bool rightFlag = false;
    float previousTime = 0;

    public float gravity = 0.1f;

    public float actualVelocity = 1f;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.LeftArrow)){
            if(leftFlag){
                leftFlag = false;
                rightFlag = true;

                actualVelocity = defaultVelocity/(Time.time - previousTime);
                previousTime = Time.time;
            }
        }else if(Input.GetKeyDown(KeyCode.RightArrow) && rightFlag == true){
            leftFlag = true;
            rightFlag = false;

            actualVelocity = defaultVelocity/(Time.time - previousTime);
            previousTime = Time.time;
        }

        // Applied every frame, so with gravity 0.1 a speed of 2 (1 over a 0.5 s gap between
        // presses) becomes 0.2, then 0.02 degrees per frame.
        actualVelocity = actualVelocity * gravity;

        transform.Rotate(new Vector3(0,0,actualVelocity));
    }
}
