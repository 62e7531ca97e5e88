/*
 * Logs this object's child count every frame, with the object as the log context so the editor can
 * point to it.
 */
using UnityEngine;

public class Mirror : MonoBehaviour 
{
    void Start () 
    {
		
	}
	
	void Update () 
    {
        Debug.Log(transform.childCount, gameObject);		
	}
}
