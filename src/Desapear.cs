/*
 * Shows the info, medkit or save panel for three seconds. Each public method deactivates panels
 * that are assigned, activates its own panel and starts a coroutine that deactivates it again
 * after the wait.
 */
using UnityEngine;
using System.Collections;

public class Desapear : MonoBehaviour {
	public GameObject infobar;
	public GameObject medkitbar;
	public GameObject savebar;
	public void show(){
		if (infobar) {
			infobar.active = false;
		}
		if (medkitbar) {
			medkitbar.active = false;
		}
		if(savebar){
			savebar.active = false;
		}
		infobar.active = true;
		// A hide coroutine from an earlier call keeps running, so repeated calls can switch the
		// panel off less than three seconds after the latest call.
		StartCoroutine (hide ());
	}

	IEnumerator hide(){
		yield return new WaitForSeconds(3);
		infobar.active = false;
	}

	public void showMedkit(){
		if (infobar) {
			infobar.active = false;
		}
		if (medkitbar) {
			medkitbar.active = false;
		}
		if(savebar){
			savebar.active = false;
		}
		medkitbar.active = true;
		StartCoroutine (hideMedkit ());

	}
	
	IEnumerator hideMedkit(){
		yield return new WaitForSeconds(3);
		medkitbar.active = false;
	}
	
	public void saveGame(){
		if (infobar) {
			infobar.active = false;
		}

		if(savebar){
			savebar.active = false;
		}
		savebar.active = true;
		StartCoroutine (hideSave ());
	}
	
	IEnumerator hideSave(){
		yield return new WaitForSeconds(3);
		savebar.active = false;
	}
}
