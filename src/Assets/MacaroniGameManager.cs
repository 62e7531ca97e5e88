using System;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Runs the timer and the final scoring of the macaroni rhythm game, whose score lives as text in
/// the score label.
/// </summary>
public class MacaroniGameManager : MonoBehaviour {

	public Text timeText;
	public int gameTimeSeconds = 30;
	public Text score;
	public Text finalScore;
	public GameObject gameOverPanel;
	public float finalScoreMacaron;

	public void StartGame()
	{
		// Turns the duration into an end time in rounded seconds since launch, so this must be
		// called only once per game.
		gameTimeSeconds = gameTimeSeconds + (int)Mathf.Round (Time.time);
	}

	// Update is called once per frame
	void Update () {
		
		// Any arrow press costs 1 here. A correct hit in MacaroniMovement adds 2 in the same
		// frame, so the net gain is 1.
		if(Input.GetKeyDown(KeyCode.LeftArrow)||Input.GetKeyDown(KeyCode.DownArrow)||Input.GetKeyDown(KeyCode.RightArrow)){
			int scoreInt;
			Int32.TryParse (score.text, out scoreInt);
			scoreInt--;
			score.text = scoreInt.ToString ();
		} 
		int remainingTime = gameTimeSeconds - (int)Mathf.Round (Time.time);
		timeText.text = remainingTime.ToString ();

		// Rounded time moves one second at a time, so the countdown reaches exactly 0. Disabling
		// the component afterwards keeps the points from being added to PlayerPrefs more than
		// once.
		if (remainingTime == 0) {
			gameOverPanel.SetActive (true);
			finalScore.text = score.text;
			int finalScoreInt = 0;
			Int32.TryParse(finalScore.text,out finalScoreInt);
			if (finalScoreInt > 34) {
				finalScoreMacaron = 3f;			
			} else if (finalScoreInt > 30) {
				finalScoreMacaron = 2f;			
			} else if (finalScoreInt > 20) {
				finalScoreMacaron = 1f;			
			} else {
				finalScoreMacaron = 0f;
			}
            finalScoreMacaron = finalScoreMacaron + PlayerPrefs.GetFloat("score");
            PlayerPrefs.SetFloat("score", finalScoreMacaron);
			enabled = false;
		}


	}
}
