/*
 * Only holds a scene name in next_scene and has no behaviour of its own.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class NextSceneBehavior : MonoBehaviour {
	public string next_scene;
}
