/*
 * Runs the chicken-leg cutting game. LaunchChicken clones originalChicken and Update slides it to
 * the screen centre, then enables the MouseChopping script on its third child. That script reports
 * the cut through AddScore, and CutMade starts the leg's slide off the bottom of the screen. Each
 * exit either launches a new leg or, after maxNumberChickens cuts, scores how close together the
 * cut points were.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class ChickenLegGenerator : MonoBehaviour {

	public GameObject originalChicken;

	public GameObject gameOverUI;
	public Text scoreText;
	public float playerPrefScore;

	public int maxNumberChickens = 3;
	private int numberScores = 0;

	public GameObject launchChickenButton;

	private GameObject chickenLaunched;

	private Vector3 origin;
	private Vector3 destiny;
	public float transitSpeed=1;
	/// <summary>
	/// Lerp progress from 0 to 1. At transitSpeed 1 a move takes about one second, and Vector3.Lerp
	/// clamps any overshoot past 1 to the end point.
	/// </summary>
	private float transit;
	private bool lerpingFlag;
	/// <summary>
	/// Set only by CutMade. It tells Update whether the finished move was a leg leaving, which
	/// leads to the next launch or the final score, or a leg arriving, which enables cutting.
	/// </summary>
	private bool leavingFlag;

	private List<Vector3> scores = new List<Vector3>();

	// Use this for initialization
	void Start () {
		LaunchChicken ();
	}

	public void AddScore(Vector3 newScore){
		launchChickenButton.SetActive (true);
		numberScores++;
		if (numberScores == maxNumberChickens) {
			launchChickenButton.transform.GetChild (0).GetComponent<Text> ().text = "Finish!";
		}
		scores.Add (newScore);
	}



	public void LaunchChicken(){
		GameObject newChicken=Instantiate(originalChicken);
		origin = newChicken.transform.position;
		lerpingFlag = true;
		newChicken.SetActive (true);
		Vector3 destination = Camera.main.ViewportToWorldPoint (new Vector3 (0.5f, .5f, 0));
		// Keeps the template's Z, because a viewport point with Z 0 maps onto the camera's own
		// plane.
		destiny = new Vector3 (destination.x, destination.y, originalChicken.transform.position.z);
		transit = 0;
		chickenLaunched=newChicken;
	}

	public void CutMade(){
		origin = chickenLaunched.transform.position;
		destiny = chickenLaunched.transform.position;
		destiny.y = -11;
		lerpingFlag = true;
		transit = 0;
		leavingFlag = true;

	}

	// Update is called once per frame
	void Update () {
		if (lerpingFlag) {
			if (transit < 1) {				
				transit += transitSpeed * Time.deltaTime;
				chickenLaunched.transform.position = Vector3.Lerp (origin, destiny, transit);
				Debug.Log(transit);
			} else {
				lerpingFlag = false;
				if (leavingFlag) {
					leavingFlag = false;
					if (numberScores < maxNumberChickens) {
						LaunchChicken ();						
					} else {
						gameOverUI.SetActive (true);		
						float score=0;
						// The sum of the pairwise distances between the first three cut points;
						// lower means the cuts landed closer together. With distances 0.2, 0.3 and
						// 0.4 the sum is 0.9, which is under 1.2, giving 2 points.
						score=Vector3.Distance(scores[0], scores[1]);
						score+=Vector3.Distance(scores[0], scores[2]);
						score+=Vector3.Distance(scores[1], scores[2]);
						scoreText.text=score.ToString();
						if(score<0.6f){
							playerPrefScore=3;
						} else if(score<1.2f){
							playerPrefScore=2;
						} else if(score<4){
							playerPrefScore=1;
						} else {
							playerPrefScore=0;
						}
                        playerPrefScore = playerPrefScore + PlayerPrefs.GetFloat("score");
						PlayerPrefs.SetFloat("score",playerPrefScore);
					}	
				} else {
					chickenLaunched.transform.GetChild (2).GetComponent<MouseChopping> ().enabled = true;
				}


			}
		}
	}


}
