/*
 * Controls the devil's dialog interface. The text box, invisible button and dialog box start
 * hidden. startDevilDialog shows all three after 0.1 s through a coroutine, and hideDialog hides
 * them at once.
 */
using UnityEngine;
using System.Collections;

public class DevilAnimationBehavior : MonoBehaviour {

	public GameObject txtBox; 
	public GameObject invButton;
	public GameObject dialogBox; 

	void Start(){
		txtBox.active = false;
		invButton.active = false;
		dialogBox.active = false;
	}

	public void startDevilDialog(){
		StartCoroutine(dialogCoroutine());
	}

	IEnumerator dialogCoroutine(){
		yield return new WaitForSeconds(.1f);		
		txtBox.active = true;
		invButton.active = true;
		dialogBox.active = true;
	}

	public void hideDialog(){
		txtBox.active = false;
		invButton.active = false;
		dialogBox.active = false;
	}
	
	void Update () {
	
	}
}
