using UnityEngine;

using UnityEngine.SceneManagement;

public class BusScript : MonoBehaviour {

    public Vector3 initPos;

	public Vector3 velocity;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
        transform.localPosition += velocity;
        if (transform.localPosition.x > 15)
        {
            SceneManager.LoadScene("IntroScene2");
        }
	}

	
}
