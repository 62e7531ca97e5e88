using UnityEngine;

/// <summary>
/// Watches this object's smudge children. When none are left, it hides the object named "Cloth",
/// shows the continue button and scores the game through ScoringMirrorManager.
/// </summary>
public class SmudgeManager : MonoBehaviour {

	private int lastCount=0;
	private bool finished;

	public GameObject continueButton;

	// Use this for initialization
	void Start () {
		lastCount = transform.childCount;
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.childCount < 1 && !finished) {
			GameObject cloth;
			cloth = GameObject.Find ("Cloth");
			cloth.SetActive(false);
			// GameObject.Find only finds active objects, so without this flag the next frame would
			// get null for the hidden cloth. The flag also keeps FinishGame from running more than
			// once.
			finished = true;
			continueButton.SetActive (true);
			Camera.main.GetComponent<ScoringMirrorManager> ().FinishGame ();
		}
	}
}
