using UnityEngine;
using System.Collections;

public class endAnimBehaviod : MonoBehaviour {

	public GameObject txtBox;
	public GameObject invButton;
	public GameObject dialogBox;
	// Use this for initialization
	void Start () {
		//HIDE ELEMENTS
		txtBox.active = false;
		invButton.active = false;
		dialogBox.active = false;
	
		StartCoroutine(dialogCoroutine());
	}
	

	/// <summary>
	/// Shows the dialog 2.4 s after start. Start hides all three parts first so they appear
	/// together.
	/// </summary>
	IEnumerator dialogCoroutine() {
        //WAIT A LITTLE TO SWITCH
        yield return new WaitForSeconds(2.4f);
       	txtBox.active = true;
        invButton.active = true;
		dialogBox.active = true;
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
