/*
 * Sizes an orthographic camera so the native height fills the screen, publishes the scale in
 * static fields, and passes the size to CameraSize for other cameras.
 */
using UnityEngine;

public class PixelPerfectCamera : MonoBehaviour 
{
	public static float pixelToUnits = 1f;
	public static float scale = 1f;
	public GameObject cameraSize;
	public Vector2 nativeResolution = new Vector2(160,144);
	
	void Awake()
	{
		Camera camera = GetComponent<Camera>();
		if (camera.orthographic)
		{
			int heightInPixels = Screen.height;
			float desireRatioHeight = nativeResolution.y;
			// Example: 720 screen pixels over 144 native rows gives scale 5 and orthographic size
			// 360 / 5 = 72.
			scale = heightInPixels/desireRatioHeight;
			pixelToUnits = scale;
			camera.orthographicSize = (heightInPixels/2.0f)/pixelToUnits;
			cameraSize.GetComponent<CameraSize>().SetCameraSize(camera.orthographicSize);
		}
	}
}
