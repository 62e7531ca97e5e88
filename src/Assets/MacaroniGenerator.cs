using System.Collections;
using System.Collections.Generic;
using UnityEngine;

using UnityEngine.UI;

/// <summary>
/// Spawns macaroni in random colours once StartGeneratingMacaronis is called. Each clone is
/// activated and then moves on its own.
/// </summary>
public class MacaroniGenerator : MonoBehaviour {


	public GameObject macaroniPink;
	public GameObject macaroniRed;
	public GameObject macaroniYellow;

	private bool gameStartedFlag;

	private int nextMacaroni;
	private int macaroniType;
	private bool generatingMacaroni=false;

	private static System.Random rand = new System.Random();

	// Use this for initialization
	void Start () {
		// Random.Next excludes its upper bound, so the spawn divisor is 1 or 2.
		nextMacaroni = rand.Next (1,3);	
	}

    public void StartGeneratingMacaronis()
    {
        gameStartedFlag = true;
    }


	// Update is called once per frame
	void Update () {

		// Rounded time stays on one value for many frames. The generatingMacaroni guard and the
		// quarter-second wait in the coroutine allow at most one spawn per 0.25 s while the
		// divisor matches. For example, with divisor 2 spawns can happen during rounded seconds 2,
		// 4 and so on.
		if (gameStartedFlag && Mathf.Round(Time.time)>0 &&Mathf.Round (Time.time) % nextMacaroni == 0) {
			nextMacaroni = rand.Next (1,3);	
			if (generatingMacaroni == false) {
				StartCoroutine (GenerateMacaroni ());
			}
		}		
	}

	IEnumerator GenerateMacaroni(){
		generatingMacaroni = true;
		// 1, 2 or 3 picks pink, red or yellow.
		macaroniType = rand.Next (1,4);	
		if (macaroniType == 1) {		
			Instantiate (macaroniPink).SetActive (true);
		}
		if (macaroniType == 2) {		
			Instantiate (macaroniRed).SetActive (true);
		}
		if (macaroniType == 3) {		
			Instantiate (macaroniYellow).SetActive (true);
		}
		yield return new WaitForSeconds (.25f);
		generatingMacaroni = false;
	}

}
