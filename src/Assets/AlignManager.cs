/*
 * Lets the player turn one picture about the world Z axis until it faces down, then hand control
 * back to the picture selector. Start gives it a random tilt, makes its materials and disables the
 * component, so Update runs only after SelectionPictureManager enables it; LeaveThisObject gives
 * control back.
 */
using UnityEngine;

public class AlignManager : MonoBehaviour {

	public float angleSpeed = 10f;

	private Material originalMat;
	private Material hightLightMat;
	private Material correctMat;
	/// <summary>
	/// Static, so all pictures share one generator and each draws its own tilt from rnd.Next(50),
	/// an integer from 0 to 49.
	/// </summary>
	private static System.Random rnd = new System.Random();

	// Use this for initialization
	void Start () {
		transform.RotateAround (Vector3.forward, rnd.Next (50));
		originalMat = Instantiate (transform.GetComponent<Renderer> ().material);
		hightLightMat = Instantiate (transform.GetComponent<Renderer> ().material);
		hightLightMat.color = Color.red;
		correctMat = Instantiate (transform.GetComponent<Renderer> ().material);
		correctMat.color = Color.green;
		this.enabled = false;
	}
	
	// Update is called once per frame
	void Update () {

		float angleUp = Vector3.Angle (transform.forward, Vector3.up);
		// Vector3.Angle never returns more than 180, so this check passes from 175 to 180 degrees.
		// The green material then stays until Highlight or UnHighLight replaces it.
		if ((angleUp <= 185f && angleUp >= 175f)) {
			transform.GetComponent<Renderer> ().material = correctMat;
		}

		if (Input.GetKey (KeyCode.LeftArrow)) {
			transform.RotateAround (Vector3.forward, angleSpeed);
		} else if (Input.GetKey (KeyCode.RightArrow)) {
			transform.RotateAround (Vector3.forward, -angleSpeed);
		}

		if (Input.GetKeyDown (KeyCode.Space)) {
			LeaveThisObject ();
		}

	}

	public void LeaveThisObject(){
		this.enabled = false;
		Camera.main.GetComponent<SelectionPictureManager> ().enabled = true;
		Camera.main.GetComponent<SelectionPictureManager> ().EnableSelection ();
	}

	public void Highlight(){
		transform.GetComponent<Renderer> ().material = hightLightMat;
	}

	public void UnHighLight(){
		transform.GetComponent<Renderer> ().material = originalMat;
	}
}
