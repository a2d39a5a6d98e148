/*
 * Stores an orthographic camera size, with setSize marking that one was given.
 */
using UnityEngine;

public class CameraSize : MonoBehaviour
{
	public float size;
	public bool setSize;
	
	public void SetCameraSize( float newSize ) 
	{
		setSize = true;
		size = newSize;
	}
}
