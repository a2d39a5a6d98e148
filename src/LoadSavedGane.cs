using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSavedGane : MonoBehaviour
{
		public GameObject manager;
		// Use this for initialization
		void Start ()
		{
			// Continues the saved game as soon as this starts; manager must hold a StartGame.
			manager.GetComponent<StartGame> ().ContinueGame ();
		}

		// Update is called once per frame
		void Update ()
		{

		}
}
