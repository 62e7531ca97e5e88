/*
 * Quits the running application through Application.Quit when ExitGame is invoked.
 */
using UnityEngine;

public class ExitScript : MonoBehaviour {

	public void ExitGame(){
		Application.Quit ();
	}
}
