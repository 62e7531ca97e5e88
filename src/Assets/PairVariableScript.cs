using UnityEngine;

/// <summary>
/// Gives a letter tag to any 2D collider inside this zone. A zone tagged varpan1 to varpan8 sets
/// the other object's tag to a to h in the same order and sets it to "na" on exit. A zone with any
/// other tag changes nothing. Every tag used here must be defined in the project, because Unity
/// throws when an unknown tag is assigned.
/// </summary>
public class PairVariableScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {

}
	void OnTriggerEnter2D(Collider2D other){
		if(gameObject.tag == "varpan1"){
			other.tag = "a";
		}
		if(gameObject.tag == "varpan2"){
			other.tag = "b";
		}
		if(gameObject.tag == "varpan3"){
			other.tag = "c";
		}
		if(gameObject.tag == "varpan4"){
			other.tag = "d";
		}
		if(gameObject.tag == "varpan5"){
			other.tag = "e";
		}
		if(gameObject.tag == "varpan6"){
			other.tag = "f";
		}
		if(gameObject.tag == "varpan7"){
			other.tag = "g";
		}
		if(gameObject.tag == "varpan8"){
			other.tag = "h";
		}
	}
	/// <summary>
	/// Reapplies the letter on every physics step. If an object leaves one zone while still
	/// overlapping another, the exit sets "na" and this puts the right letter back on the next
	/// step.
	/// </summary>
	void OnTriggerStay2D(Collider2D other){
		if(gameObject.tag == "varpan1"){
			other.tag = "a";
		}
		if(gameObject.tag == "varpan2"){
			other.tag = "b";
		}
		if(gameObject.tag == "varpan3"){
			other.tag = "c";
		}
		if(gameObject.tag == "varpan4"){
			other.tag = "d";
		}
		if(gameObject.tag == "varpan5"){
			other.tag = "e";
		}
		if(gameObject.tag == "varpan6"){
			other.tag = "f";
		}
		if(gameObject.tag == "varpan7"){
			other.tag = "g";
		}
		if(gameObject.tag == "varpan8"){
			other.tag = "h";
		}
	
	}
	void OnTriggerExit2D(Collider2D other){
		if(gameObject.tag == "varpan1"){
			other.tag = "na";
		}
		if(gameObject.tag == "varpan2"){
			other.tag = "na";
		}
		if(gameObject.tag == "varpan3"){
			other.tag = "na";
		}
		if(gameObject.tag == "varpan4"){
			other.tag = "na";
		}
		if(gameObject.tag == "varpan5"){
			other.tag = "na";
		}
		if(gameObject.tag == "varpan6"){
			other.tag = "na";
		}
		if(gameObject.tag == "varpan7"){
			other.tag = "na";
		}
		if(gameObject.tag == "varpan8"){
			other.tag = "na";
		}
	}
}
