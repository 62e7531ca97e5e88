using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Recounts from scratch every frame the pictures whose forward vector is not 175 to 180 degrees
/// from up. It shows the count and activates the winner panel when none are left.
/// </summary>
public class ScoreManager : MonoBehaviour {

	private int remaining;
	public Text scoreText;

	public GameObject winnerPanel;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

		remaining=0;

		foreach (GameObject pic in Camera.main.GetComponent<SelectionPictureManager>().listOfSelectables) {
			float angleUp = Vector3.Angle (pic.transform.forward, Vector3.up);
			if (!(angleUp <= 185f && angleUp >= 175f)) {
				remaining++;
			} 
		}

		scoreText.text = "Remaining = " + remaining;
		if (remaining == 0) {
			winnerPanel.SetActive (true);
		}

	}
}
