/*
 * Pulls in any 2D trigger collider that touches this object: it snaps the other object to this
 * object's position and makes it a child. Enter, stay and exit all do the same, so the other
 * object stays attached even as it leaves the trigger.
 */
using UnityEngine;

public class ColliderScript : MonoBehaviour {
	bool check;
	bool colortoggle;
	UnityEngine.UI.Text toomanychildren;

	Vector3 lastposition;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D(Collider2D other){
		other.transform.position = gameObject.transform.position;
		other.transform.SetParent (gameObject.transform);	  
	   }
	void OnTriggerStay2D(Collider2D other){
		other.transform.position = gameObject.transform.position;
		other.transform.SetParent (gameObject.transform);	
	}
	void OnTriggerExit2D(Collider2D other){
		other.transform.position = gameObject.transform.position;
		other.transform.SetParent (gameObject.transform);	
	}
}
