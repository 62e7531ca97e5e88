using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Moves a highlight through listOfSelectables with the left and right arrows, wrapping at both
/// ends; with 4 pictures, right from index 3 goes to 0. Space hands control to the selected
/// picture's AlignManager and disables this component until LeaveThisObject calls EnableSelection.
/// The list must not be empty.
/// </summary>
public class SelectionPictureManager : MonoBehaviour {

	public List<GameObject> listOfSelectables;
	private int objectSelected=0;
	private bool startedFlag=true;

	void Enable () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Highlights the first picture once, on the first Update. The pictures' Start has made the
		// highlight material by then.
		if (startedFlag) {
			listOfSelectables [objectSelected].GetComponent<AlignManager> ().Highlight ();
			startedFlag = false;
		}
		if (Input.GetKeyDown (KeyCode.RightArrow)) {
			listOfSelectables [objectSelected].GetComponent<AlignManager> ().UnHighLight ();
			if (objectSelected == listOfSelectables.Count - 1) {
				objectSelected = 0;
			} else {
				objectSelected++;
			}
			listOfSelectables [objectSelected].GetComponent<AlignManager> ().Highlight ();

		} else if (Input.GetKeyDown (KeyCode.LeftArrow)) {
			listOfSelectables [objectSelected].GetComponent<AlignManager> ().UnHighLight ();
			if (objectSelected == 0) {
				objectSelected = listOfSelectables.Count - 1;
			} else {
				objectSelected--;
			}
			listOfSelectables [objectSelected].GetComponent<AlignManager> ().Highlight ();
		}
		

		if (Input.GetKeyDown (KeyCode.Space)) {
			listOfSelectables [objectSelected].GetComponent<AlignManager> ().enabled = true;
			this.enabled = false;
		}

	}

	public void EnableSelection(){
		this.enabled = true;
	}
}
