/*
 * Copies the size held by the object named CameraSize onto this orthographic camera, once at start
 * and again every frame, but only after that size has been marked as set.
 */
using UnityEngine;

public class GetCameraSize : MonoBehaviour
{
	
	public GameObject cameraSize;
	
	// Use this for initialization
	void Start ()
	{
		// Found by name; if it is absent the camera keeps its current size.
		cameraSize = GameObject.Find("CameraSize");
		
		Camera currentCamera = GetComponent<Camera>();
		
		if ( currentCamera.orthographic && cameraSize && cameraSize.GetComponent<CameraSize>().setSize )
		{
			currentCamera.orthographicSize = cameraSize.GetComponent<CameraSize>().size;
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		cameraSize = GameObject.Find("CameraSize");
		
		Camera currentCamera = GetComponent<Camera>();
		
		if ( currentCamera.orthographic && cameraSize &&  cameraSize.GetComponent<CameraSize>().setSize )
		{
			currentCamera.orthographicSize = cameraSize.GetComponent<CameraSize>().size;
		}
	}
}
