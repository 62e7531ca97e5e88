/*
 * Loads the scene named by the argument, replacing the current one, when LoadScene is invoked.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class GotoScene : MonoBehaviour {

	public void LoadScene(string sceneName){
		Application.LoadLevel (sceneName);
	}
}
