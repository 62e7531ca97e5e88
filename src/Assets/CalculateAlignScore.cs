/*
 * Scores the picture-alignment game once the player calls it done. A picture counts as aligned
 * when its forward vector is 175 to 180 degrees from world up. Points go only to a fully aligned
 * set and shrink with the time since Start. The points are added to the running "score" total in
 * PlayerPrefs.
 */
using UnityEngine;
using UnityEngine.UI;

public class CalculateAlignScore : MonoBehaviour {

	public Text scoreText;
	public float finalScore;

	private float startingTime;

	public float perfectTime = 5f;

	// Use this for initialization
	void Start () {
		startingTime = Time.time;
	}

	public void CalculateScore(){
		int correct = 0;
		foreach (GameObject pic in Camera.main.GetComponent<SelectionPictureManager>().listOfSelectables) {
			float angleUp = Vector3.Angle (pic.transform.forward, Vector3.up);
			if ((angleUp <= 185f && angleUp >= 175f)) {
				correct++;
			} 
		}

		// A count above 4 matches none of these lines and leaves the text as it was.
		if(correct==0) scoreText.text="Meh....";
		if(correct==1) scoreText.text="Not Bad, Not Bad";
		if(correct==2) scoreText.text="Oh Thant´s quite all right";
		if(correct==3) scoreText.text="Love it!!";
		if(correct==4) scoreText.text="Marvelous!!";

		if (Camera.main.GetComponent<SelectionPictureManager> ().listOfSelectables.Count == correct) {
			// With perfectTime 5 and 9 seconds gone, the first test fails and the second (under
			// 10) passes, giving 2 points.
			if (Time.time -startingTime < perfectTime) {
				finalScore = 3f;			
			} else if (Time.time -startingTime < perfectTime + 5f) {
				finalScore = 2f;			
			} else if (Time.time -startingTime < perfectTime + 8f) {
				finalScore = 1f;			
			} else {
				finalScore = 0f;			
			}
		} else {
			finalScore = 0f;			
		}

		finalScore = finalScore + PlayerPrefs.GetFloat ("score");
		PlayerPrefs.SetFloat ("score", finalScore);

	}

}
