/*
 * Keeps the basket on a fixed row, following the mouse x and staying on screen; Start computes the
 * clamp limit once, then FixedUpdate moves the Rigidbody2D each physics step.
 */
using UnityEngine;

public class BasketHanderl : MonoBehaviour
{
	public Camera cam;
	private float maxWidth;

	void Start()
	{
		if(cam == null)
		{
			cam = Camera.main;
		}
		Vector3 upperCorner = new Vector3(Screen.width , Screen.height , 0.0f);
		Vector3 targetWidth = cam.ScreenToWorldPoint(upperCorner);
		float halfWidth = GetComponent<Renderer>().bounds.extents.x;
		// Subtracting the half-width keeps the basket's edge inside the border; e.g. screen edge 5
		// and half-width 0.5 give 4.5.
		maxWidth = targetWidth.x - halfWidth;
	}
	
	void FixedUpdate ()
	{
		Vector3 mousePosition = cam.ScreenToWorldPoint(Input.mousePosition); 
		Vector3 newposition = new Vector3(mousePosition.x,-3.69f,0.0f);
		float clampedX = Mathf.Clamp(newposition.x,-maxWidth,maxWidth);
		newposition = new Vector3(clampedX ,newposition.y,newposition.z);
		GetComponent<Rigidbody2D>().MovePosition(newposition);
	}
}
