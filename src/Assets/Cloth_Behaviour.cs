using UnityEngine;

public class Cloth_Behaviour : MonoBehaviour 
{
    private Vector3 mousePosition;
    public float moveSpeed = 0.5f;//public can adjust speed in unity

    // Use this for initialization
    void Start () 
    {
    }
	
	// Update is called once per frame
	void Update () 
    {
        if (Input.GetMouseButton(0))// 0 is for the left mouse button use 1 = is for the right mouse button
        {
            mousePosition = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            transform.position = Vector2.Lerp(transform.position, mousePosition, moveSpeed);
        }
    }
}
