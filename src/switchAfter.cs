using UnityEngine;
using System.Collections;

public class switchAfter : MonoBehaviour {
	// Use this for initialization
	void Start () {
		StartCoroutine(switchAfterNsec());
	}
	 /// <summary>
	 /// After 3.5 s, loads the scene named by NextSceneBehavior. A "NextScene" object must exist at
	 /// that moment.
	 /// </summary>
	 IEnumerator switchAfterNsec() {
         //WAIT A LITTLE TO SWITCH
         yield return new WaitForSeconds(3.5f);
        string nextScene = GameObject.Find("NextScene").GetComponent<NextSceneBehavior>().next_scene;
        Application.LoadLevel(nextScene);
     }
}
