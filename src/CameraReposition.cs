/*
 * Each frame, finds the object named Main Camera if none is held yet, and otherwise pins it to x
 * 0, y 0, z -10, overriding any other camera movement.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class CameraReposition : MonoBehaviour {
    public GameObject camera;
	void Start () {
        camera = GameObject.Find("Main Camera");
	}
	
	// Update is called once per frame
	void Update () {
	    if (!camera)
        {
            camera = GameObject.Find("Main Camera");
        }
        else
        {
            Vector2 target = new Vector2(0,0);
            camera.transform.position = new Vector3(target.x, target.y, -10);
        }
	}
}
