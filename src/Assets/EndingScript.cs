/*
 * Shows the good ending when the accumulated PlayerPrefs score is above 12; exactly 12 or less
 * shows the bad one.
 */
using UnityEngine;

public class EndingScript : MonoBehaviour {

	public GameObject goodMessage;
	public GameObject badMessage;

	// Use this for initialization
	void Start () {
		float score = PlayerPrefs.GetFloat ("score");
		if (score > 12f) {
			goodMessage.SetActive (true);		
		} else {
			badMessage.SetActive (true);
		}
	}
}
