using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Carries only the savedGame field; Awake and Update do nothing.
/// </summary>
public class DestroyRestart : MonoBehaviour
{
		public bool savedGame;
		public void Awake ()
		{
		}

		// Update is called once per frame
		void Update ()
		{

		}
}
