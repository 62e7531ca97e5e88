using UnityEngine;

/// <summary>
/// Now and then knocks an aligned picture out of alignment again.
/// </summary>
public class PoltergeistPicture : MonoBehaviour {

	private int timeToSurprise=1;

	private static System.Random rand = new System.Random();

	// Use this for initialization
	void Start () {
		timeToSurprise=rand.Next(1,40);
	}
	
	// Update is called once per frame
	void Update () {
		// This fires on multiples of the divisor, not after a set interval. With divisor 7 it
		// fires at rounded seconds 7, 14 and so on, until a new divisor from 1 to 39 is drawn.
		if (Mathf.Round (Time.time) > 0 && Mathf.Round(Time.time) % timeToSurprise == 0) {
			SurpriseRotation ();
			timeToSurprise=rand.Next(1,40);
		}
	}

	void SurpriseRotation(){
		
		float angleZ = Vector3.Angle (transform.forward, Vector3.up);
		// Only a picture that currently faces down, 175 to 180 degrees from up, gets a random turn
		// of rnd.Next(50).
		if ((angleZ <= 185f && angleZ >= 175f)) {
				transform.RotateAround (Vector3.forward, rand.Next (50));
		}
	}
}
