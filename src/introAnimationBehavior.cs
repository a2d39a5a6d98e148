using UnityEngine;
using System.Collections;

public class introAnimationBehavior : MonoBehaviour {
	
	public GameObject txtBox;
	public GameObject invButton;
	public GameObject dialogBox;
	// Use this for initialization
	void Start () {
		txtBox.active = false;
		invButton.active = false;
		dialogBox.active = false;
	
		StartCoroutine(dialogCoroutine());
	}
	
	/// <summary>
	/// Shows the dialog three seconds after start.
	/// </summary>
	IEnumerator dialogCoroutine() {
        //WAIT A LITTLE TO SWITCH
        yield return new WaitForSeconds(3);
       	txtBox.active = true;
        invButton.active = true;
		dialogBox.active = true;
    }
	
	/// <summary>
	/// Hides the same three objects the coroutine shows, so the dialog can be closed from outside.
	/// </summary>
	public void hideDialog()
	{
		txtBox.active = false;
		invButton.active = false;
		dialogBox.active = false;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
