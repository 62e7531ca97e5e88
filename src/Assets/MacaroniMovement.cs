using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

/// <summary>
/// Moves one macaroni down by macaroniSpeed every frame and judges the player's key press. While
/// its sprite bounds overlap the detection zone, the matching arrow adds 2 to the score label and
/// destroys it: right for pink, down for red, left for yellow. If it leaves the zone without being
/// hit, it costs 1 and is destroyed.
/// </summary>
public class MacaroniMovement : MonoBehaviour {

	public float macaroniSpeed = 0.1f;
	public string macaroniName = string.Empty;
	public Text score;
	public GameObject detectionZone;

	bool isDyingFlag = false;

	// Update is called once per frame
	void Update () {
        transform.Translate(Vector2.down * macaroniSpeed);

		if (detectionZone.GetComponent<MeshRenderer>().bounds.Intersects(transform.GetComponent<SpriteRenderer>().bounds)) {
			
			// Marks that the macaroni has reached the zone, so the else branch only fires on the
			// frame it leaves and not before it arrives.
			isDyingFlag = true;				
			if (macaroniName.Equals ("pink") && Input.GetKeyDown (KeyCode.RightArrow)) {
				int scoreInt;
				Int32.TryParse (score.text, out scoreInt);
				scoreInt += 2;
				score.text = scoreInt.ToString ();
				Destroy (transform.gameObject);
			}
			if (macaroniName.Equals ("red") && Input.GetKeyDown (KeyCode.DownArrow)) {
				int scoreInt;
				Int32.TryParse (score.text, out scoreInt);
				scoreInt+=2 ;
				score.text = scoreInt.ToString ();
				Destroy (transform.gameObject);
			}
			if (macaroniName.Equals ("yellow") && Input.GetKeyDown (KeyCode.LeftArrow)) {
				int scoreInt;
				Int32.TryParse (score.text, out scoreInt);
				scoreInt += 2;
				score.text = scoreInt.ToString ();
				Destroy (transform.gameObject);
			}
		} else if(isDyingFlag){
			int scoreInt;
			Int32.TryParse (score.text, out scoreInt);
			scoreInt--;
			score.text = scoreInt.ToString ();
			Destroy (transform.gameObject);
		}
	}



}
