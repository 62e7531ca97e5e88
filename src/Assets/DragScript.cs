using UnityEngine;

public class DragScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void OnMouseDrag(){
      // Casting to Vector2 drops z, keeping the object at z 0.
      transform.position= (Vector2) Camera.main.ScreenToWorldPoint(Input.mousePosition);

		transform.GetComponentInParent<BoxCollider2D> ().enabled = true;

	}
}
