using UnityEngine;
using System.Collections;

/// <summary>
/// Cutscene timing: the water appears 2.4 s after start and the dialog 2.4 s after that, 4.8 s in
/// all.
/// </summary>
public class caveAnimBehavior : MonoBehaviour {

	public GameObject boilingWater;
	public GameObject txtBox;
	public GameObject invButton;
	public GameObject dialogBox;
	// Use this for initialization
	void Start () {
		//HIDE ELEMENTS
		boilingWater.active = false;
		txtBox.active = false;
		invButton.active = false;
		dialogBox.active = false;
	
		StartCoroutine(boilCoroutine());
	}
	
	IEnumerator boilCoroutine() {
        //WAIT A LITTLE TO SWITCH
        yield return new WaitForSeconds(2.4f);
        boilingWater.active = true;
        
        // This wait starts only once the water is shown, so the two delays add up.
        StartCoroutine(dialogCoroutine());
    }
	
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
