/*
 * Tracks a matching game in which eight fixed pairs of scene objects, ImageClue1 with ImageClue2
 * up to ImageClue15 with ImageClue16, each count as matched when both objects carry the same tag
 * other than Untagged. Each frame, Update recomputes the match total through ScoreCheck and writes
 * it to a score label. Once the total reaches 8, ScoreCheck stops running, and a coroutine waits
 * two seconds before swapping the score label for a final score label.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScoreScript : MonoBehaviour
{
    public Text scoretext;
    int score = 0;
	/// <summary>
	/// Each matchN is 1 while its pair matches and 0 otherwise, so their sum is the number of
	/// matched pairs, from 0 to 8.
	/// </summary>
	int match1 = 0,match2 = 0,match3 = 0,match4 = 0,match5 = 0,match6 = 0,match7 = 0,match8 = 0,penalty = 0;
	/// <summary>
	/// Set by any matching pair and cleared by the first non-matching pair checked after it, which
	/// is the only case where the minus branch logs.
	/// </summary>
	bool check;
    public Text finalscoretext;
    int finalscore = 0;

    // Start is called before the first frame update
    void Start()
    {	
        scoretext.text = "Score:" + score.ToString();
        finalscoretext.enabled = false;
		// GetComponentInChildren includes the object itself, so the first log is the child count
		// of DragPanel1, and the second is that of the first GridLayoutGroup found on it or below
		// it.
		Debug.Log(GameObject.Find ("DragPanel1").GetComponentInChildren<Transform>().childCount);
		Debug.Log(GameObject.Find ("DragPanel1").GetComponentInChildren<GridLayoutGroup>().transform.childCount);
    }

    // Update is called once per frame
    void Update()
    {
        // Scoring stops once the total reaches 8, which freezes score at 8 so the branch below
        // keeps being taken.
        if (score < 8)
        {
            ScoreCheck();
        }

        if (score == 8)
        {
            ShowText();
        }


    }

    void ScoreCheck()
	{	
        

        // The sum is taken before the pairs are checked below, so a pair matched during this call
        // shows up in the label on the next frame.
        score = match1 + match2 + match3 + match4 + match5 + match6 + match7 + match8 + penalty;
        
        scoretext.text = "Score:" + score.ToString();

        
        // GameObject.Find looks each object up by name on every call, and the pair counts only
        // when the shared tag is not Untagged.
        if (GameObject.Find("ImageClue1").tag == GameObject.Find("ImageClue2").tag)
        {
			if (GameObject.Find ("ImageClue1").tag != "Untagged" && GameObject.Find ("ImageClue2").tag != "Untagged") {
				Debug.Log ("+");
				match1 = 1;
				check = true;
			}

        }

        else{
			if (check && GameObject.Find ("ImageClue1").tag != GameObject.Find ("ImageClue2").tag) {
				Debug.Log ("-");
				penalty = -1;
				check = false;
			}
			// Any mismatch clears this pair's mark, so a pair that is separated again stops
			// counting.
			match1 = 0;
			penalty = 0;
		}
		
		if (GameObject.Find ("ImageClue3").tag == GameObject.Find ("ImageClue4").tag) {
			if (GameObject.Find ("ImageClue3").tag != "Untagged" && GameObject.Find ("ImageClue4").tag != "Untagged") {
				Debug.Log ("+");
				match2 = 1;
				check = true;
			}
		} else {
			if (check && GameObject.Find ("ImageClue3").tag != GameObject.Find ("ImageClue4").tag) {
				Debug.Log ("-");
				penalty = -1;
				check = false;
			}
			match2 = 0;
			penalty = 0;
		}
		
		if (GameObject.Find ("ImageClue5").tag == GameObject.Find ("ImageClue6").tag) {
			if (GameObject.Find ("ImageClue5").tag != "Untagged" && GameObject.Find ("ImageClue6").tag != "Untagged") {
				Debug.Log ("+");
				match3 = 1;
				check = true;
			}
		} else {
			if (check && GameObject.Find ("ImageClue5").tag != GameObject.Find ("ImageClue6").tag) {
				Debug.Log ("-");
				penalty = -1;
				check = false;
			}
			match3 = 0;
			penalty = 0;
		}
		
		if (GameObject.Find ("ImageClue7").tag == GameObject.Find ("ImageClue8").tag) {
			if (GameObject.Find ("ImageClue7").tag != "Untagged" && GameObject.Find ("ImageClue8").tag != "Untagged") {
				Debug.Log ("+");
				match4 = 1;
				check = true;
			}
		} else {
			if (check && GameObject.Find ("ImageClue7").tag != GameObject.Find ("ImageClue8").tag) {
				Debug.Log ("-");
				penalty = -1;
				check = false;
			}
			match4 = 0;
			penalty = 0;
		}
		
		if (GameObject.Find ("ImageClue9").tag == GameObject.Find ("ImageClue10").tag) {
			if (GameObject.Find ("ImageClue9").tag != "Untagged" && GameObject.Find ("ImageClue10").tag != "Untagged") {
				Debug.Log ("+");
				match5 = 1;
				check = true;
			}
		} else {
			if (check && GameObject.Find ("ImageClue9").tag != GameObject.Find ("ImageClue10").tag) {
				Debug.Log ("-");
				penalty = -1;
				check = false;
			}
			match5 = 0;
			penalty = 0;
		}
		
		if (GameObject.Find ("ImageClue11").tag == GameObject.Find ("ImageClue12").tag) {
			if (GameObject.Find ("ImageClue11").tag != "Untagged" && GameObject.Find ("ImageClue12").tag != "Untagged") {
				Debug.Log ("+");
				match6 = 1;
				check = true;
			}
		} else {
			if (check && GameObject.Find ("ImageClue11").tag != GameObject.Find ("ImageClue12").tag) {
				Debug.Log ("-");
				penalty = -1;
				check = false;
			}
			match6 = 0;
			penalty = 0;
		}
		
		if (GameObject.Find ("ImageClue13").tag == GameObject.Find ("ImageClue14").tag) {
			if (GameObject.Find ("ImageClue13").tag != "Untagged" && GameObject.Find ("ImageClue14").tag != "Untagged") {
				Debug.Log ("+");
				match7 = 1;
				check = true;
			}
		} else {
			if (check && GameObject.Find ("ImageClue13").tag != GameObject.Find ("ImageClue14").tag) {
				Debug.Log ("-");
				penalty = -1;
				check = false;
			}
			match7 = 0;
			penalty = 0;
		}
		
		if (GameObject.Find ("ImageClue15").tag == GameObject.Find ("ImageClue16").tag) {
			if (GameObject.Find ("ImageClue15").tag != "Untagged" && GameObject.Find ("ImageClue16").tag != "Untagged") {
				Debug.Log ("+");
				match8 = 1;
				check = true;
			}
		} else {
			if (check && GameObject.Find ("ImageClue15").tag != GameObject.Find ("ImageClue16").tag) {
				Debug.Log ("-");
				penalty = -1;
				check = false;
			}
			match8 = 0;
			penalty = 0;
		}
    }



    void ShowText()
    {
        StartCoroutine(WaitAWhile());
		
    }

	IEnumerator WaitAWhile(){

        // Resumes two seconds after being started, then shows the final score text and hides the
        // running one.
        yield return new WaitForSeconds(2);
		Debug.Log("END");        
        finalscoretext.enabled = true;
        scoretext.enabled = false;
        finalscoretext.text = "Your final Score is" + score.ToString();

	}

}
