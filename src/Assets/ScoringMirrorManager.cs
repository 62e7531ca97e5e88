using UnityEngine;

/// <summary>
/// Gives the mirror-cleaning game 3, 2, 1 or 0 points for finishing in under 15, 20 or 25 seconds
/// after Start. Finishing after 18 seconds gives 2. The result is written over the stored
/// PlayerPrefs score rather than added to it.
/// </summary>
public class ScoringMirrorManager : MonoBehaviour {

	private float startingGameTime;
	public float finalScore;

	// Use this for initialization
	void Start () {
		startingGameTime = Time.time;
	}
	
	public void FinishGame(){
		float currentGameTime = Time.time - startingGameTime;
		if (currentGameTime < 15f) {
			finalScore = 3f;			
		} else if (currentGameTime < 20f) {
			finalScore = 2f;			
		} else if (currentGameTime < 25f) {
			finalScore = 1f;			
		} else {
			finalScore = 0f;			
		}
		PlayerPrefs.SetFloat ("score", finalScore);
	}

}
