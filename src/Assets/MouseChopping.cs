/*
 * Cuts a chicken leg where the player clicks. OnMouseDown needs a collider on this object.
 * ChickenLegGenerator enables the script when a leg arrives, and the script turns itself off after
 * one cut.
 */
using UnityEngine;

public class MouseChopping : MonoBehaviour {

	public GameObject objectToDisable;

	// Use this for initialization
	void Start () {
		
	}
	
	private void OnMouseDown(){
		Vector3 firstPoint= transform.position;
		// Moves the sprite along X by the mouse X minus its left bounds edge, which puts that edge
		// at the cursor.
		transform.Translate(new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x - (transform.GetComponent<SpriteRenderer> ().bounds.center.x - transform.GetComponent<SpriteRenderer> ().bounds.extents.x), 0, 0));
		Vector3 secondPoint= transform.position;
		float dist= Vector3.Distance(firstPoint,secondPoint);
		float bodyLength= Vector3.Distance(transform.GetComponent<SpriteRenderer>().bounds.center-transform.GetComponent<SpriteRenderer>().bounds.extents,transform.GetComponent<SpriteRenderer>().bounds.center+transform.GetComponent<SpriteRenderer>().bounds.extents);

		// Works out to 1 - dist / bodyLength. bodyLength is the distance between the bounds' min
		// and max corners. With bodyLength 4 and dist 1, X scale is multiplied by 0.75.
		float portion = 1-((dist*100)/bodyLength)/100;
		Vector3 returnLocalScale= transform.localScale;
		returnLocalScale.x=returnLocalScale.x*portion;
		transform.localScale=returnLocalScale;
		// Scaling shrinks the sprite around its pivot, so the left edge is moved back onto the
		// cursor.
		transform.Translate(new Vector3(Camera.main.ScreenToWorldPoint(Input.mousePosition).x - (transform.GetComponent<SpriteRenderer> ().bounds.center.x - transform.GetComponent<SpriteRenderer> ().bounds.extents.x), 0, 0));


		objectToDisable.SetActive (false);
		Camera.main.GetComponent<ChickenLegGenerator> ().AddScore (Camera.main.ScreenToWorldPoint(Input.mousePosition));
		enabled = false;
	}
}
