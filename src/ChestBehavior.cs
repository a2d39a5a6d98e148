/*
 * Runs a reward chest whose reward is picked by chestName. While the Player is inside its trigger
 * it shows arrow and button. Pressing Up in Update, or calling openFromMobile, calls the matching
 * HeroVariables method, marks the chest opened, shows info and hides it three seconds later
 * through chestOpened. checkSecret runs every frame and copies the matching HeroVariables flag
 * into opened, so saved progress decides whether the chest is open. Once open, chestLocked is
 * hidden, and for chest1 to chest8 the linked secret wall is made invisible.
 */
using UnityEngine;
using System.Collections;

public class ChestBehavior : MonoBehaviour {

	public GameObject arrow;
	public GameObject button;
	/// <summary>
	/// Selects both the HeroVariables flag read in checkSecret and the method called on opening; a
	/// value outside the listed names only shows info and never touches HeroVariables.
	/// </summary>
	public string chestName = string.Empty;
	/// <summary>
	/// True only while the Player is inside the trigger; the Up key opens the chest only then.
	/// </summary>
	public bool towardSign;
	public GameObject variables;
	public GameObject info;
	public GameObject chestLocked;
	public GameObject secretWall;
	/// <summary>
	/// For the known names checkSecret rewrites this every frame, so it stays true after opening
	/// only if the called HeroVariables method sets the flag checkSecret reads.
	/// </summary>
	public bool opened;

	void Start(){
		variables = GameObject.Find ("HeroVariables");
		arrow.active = false;
		// An empty chestName matches no reward, so such a chest never reads saved state and only
		// opens by input. Without HeroVariables yet, Update reads it once it exists.
		if (chestName != string.Empty && variables) {
			checkSecret();		
		}
	}

	void OnTriggerEnter2D(Collider2D target){
		// An opened chest shows no prompt on entry, while leaving hides the prompt either way.
		if (target.gameObject.tag == "Player" && !opened) {
			towardSign = true;
			arrow.active = true;
			button.active = true;
		}
	}

	void OnTriggerExit2D(Collider2D target){
		if (target.gameObject.tag == "Player") {
			towardSign = false;
			arrow.active = false;
			button.active = false;
		}
	}

	/// <summary>
	/// For chest1 to chest8 the flag is the matching secret_found field, so chest3 reads
	/// third_secret_found; a name with no branch leaves opened as it was.
	/// </summary>
	private void checkSecret(){
		if ( chestName == "weapon" ){
			opened = variables.GetComponent<HeroVariables>().knifeShoot;
		} else if ( chestName == "map"){
			opened = variables.GetComponent<HeroVariables>().gameMap;
		} else if ( chestName == "map2") {
			opened = variables.GetComponent<HeroVariables>().gameMapTwo;
		} else if ( chestName == "map3") {
			opened = variables.GetComponent<HeroVariables>().gameMapThree;
		} else if ( chestName == "map4") {
			opened = variables.GetComponent<HeroVariables>().gameMapFour;
		} else if ( chestName == "doublejump") {
			opened = variables.GetComponent<HeroVariables>().doubleJump;
		} else if ( chestName == "firstextralife") {
			opened = variables.GetComponent<HeroVariables>().firstExtraLive;
		} else if ( chestName == "secondextralife") {
			opened = variables.GetComponent<HeroVariables>().secondExtraLive;
		} else if ( chestName == "thirdextralife") {
			opened = variables.GetComponent<HeroVariables>().thirdExtraLive;
		} else if ( chestName == "chest1") {
			opened = variables.GetComponent<HeroVariables>().first_secret_found;
		} else if ( chestName == "chest2" ) {
			opened = variables.GetComponent<HeroVariables>().second_secret_found;
		} else if ( chestName == "chest3" ) {
			opened = variables.GetComponent<HeroVariables>().third_secret_found;
		} else if ( chestName == "chest4" ) {
			opened = variables.GetComponent<HeroVariables>().fourth_secret_found;
		} else if ( chestName == "chest5" ) {
			opened = variables.GetComponent<HeroVariables>().fifth_secret_found;
		} else if ( chestName == "chest6" ) {
			opened = variables.GetComponent<HeroVariables>().sixth_secret_found;
		} else if ( chestName == "chest7" ) {
			opened = variables.GetComponent<HeroVariables>().seventh_secret_found;
		} else if ( chestName == "chest8" ) {
			opened = variables.GetComponent<HeroVariables>().eighth_secret_found;
		}
		
		
		// Runs on every call while opened is true, so hiding the lock and the secret wall repeats
		// each frame; secretWall must be set for the eight secret chests.
		if (opened) {
			chestLocked.active = false;		
			if ( chestName == "chest1" || chestName == "chest2" || chestName == "chest3" || chestName == "chest4" || chestName == "chest5" || chestName == "chest6" || chestName == "chest7" || chestName == "chest8"){
				secretWall.GetComponent<SecretWallBehavior>().makeInvisible();
			}
		}
	}

	/// <summary>
	/// Unlike the keyboard path it checks neither opened nor towardSign, so the caller decides when
	/// it may run. map2, map3 and map4 also grant the base map through mapFound.
	/// </summary>
	public void openFromMobile(){
		if ( chestName == "weapon" ){
			variables.GetComponent<HeroVariables>().knifeFound();
		} else if ( chestName == "map"){
			variables.GetComponent<HeroVariables>().mapFound();
		} else if ( chestName == "map2") {
			variables.GetComponent<HeroVariables>().mapFound();
			variables.GetComponent<HeroVariables>().mapTwoFound();
		} else if ( chestName == "map3") {
			variables.GetComponent<HeroVariables>().mapFound();
			variables.GetComponent<HeroVariables>().mapThreeFound();
		} else if ( chestName == "map4") {
			variables.GetComponent<HeroVariables>().mapFound();
			variables.GetComponent<HeroVariables>().mapFourFound();
		} else if ( chestName == "doublejump") {
			variables.GetComponent<HeroVariables>().doubleJumpFound();
		} else if ( chestName == "firstextralife") {
			variables.GetComponent<HeroVariables>().extraLifeFound();
		} else if ( chestName == "secondextralife") {
			variables.GetComponent<HeroVariables>().secondExtraLifeFound();
		} else if ( chestName == "thirdextralife") {
			variables.GetComponent<HeroVariables>().thirdExtraLifeFound();
		} else if ( chestName == "chest1") {
			variables.GetComponent<HeroVariables>().firstFoundSecret();
		} else if ( chestName == "chest2" ) {
			variables.GetComponent<HeroVariables>().secondFoundSecret();
		} else if ( chestName == "chest3" ) {
			variables.GetComponent<HeroVariables>().thirdFoundSecret();
		} else if ( chestName == "chest4" ) {
			variables.GetComponent<HeroVariables>().fourthFoundSecret();
		} else if ( chestName == "chest5" ) {
			variables.GetComponent<HeroVariables>().fifthFoundSecret();
		} else if ( chestName == "chest6" ) {
			variables.GetComponent<HeroVariables>().sixthFoundSecret();
		} else if ( chestName == "chest7" ) {
			variables.GetComponent<HeroVariables>().seventhFoundSecret();
		} else if ( chestName == "chest8" ) {
			variables.GetComponent<HeroVariables>().eighthFoundSecret();
		}

		opened = true;
		info.active = true;
		arrow.active = false;
		button.active = false;
		info.active = true;
		StartCoroutine ( chestOpened() );
	}
	
	void Update () {

		// Retries the lookup each frame until HeroVariables exists, since it can be missing at
		// Start.
		if (!variables) {
			variables = GameObject.Find ("HeroVariables");
		}
		// Runs before the input check so that a chest already opened in saved state ignores the
		// key press.
		checkSecret();

		if (Input.GetKeyDown(KeyCode.UpArrow) && !opened && towardSign){
			if ( chestName == "weapon" ){
				variables.GetComponent<HeroVariables>().knifeFound();
			} else if ( chestName == "map"){
				variables.GetComponent<HeroVariables>().mapFound();
			} else if ( chestName == "map2") {
				variables.GetComponent<HeroVariables>().mapFound();
				variables.GetComponent<HeroVariables>().mapTwoFound();
			} else if ( chestName == "map3") {
				variables.GetComponent<HeroVariables>().mapFound();
				variables.GetComponent<HeroVariables>().mapThreeFound();
			} else if ( chestName == "map4") {
				variables.GetComponent<HeroVariables>().mapFound();
				variables.GetComponent<HeroVariables>().mapFourFound();
			} else if ( chestName == "doublejump") {
				variables.GetComponent<HeroVariables>().doubleJumpFound();
			} else if ( chestName == "firstextralife") {
				variables.GetComponent<HeroVariables>().extraLifeFound();
			} else if ( chestName == "secondextralife") {
				variables.GetComponent<HeroVariables>().secondExtraLifeFound();
			} else if ( chestName == "thirdextralife") {
				variables.GetComponent<HeroVariables>().thirdExtraLifeFound();
			} else if ( chestName == "chest1") {
				variables.GetComponent<HeroVariables>().firstFoundSecret();
			} else if ( chestName == "chest2" ) {
				variables.GetComponent<HeroVariables>().secondFoundSecret();
			} else if ( chestName == "chest3" ) {
				variables.GetComponent<HeroVariables>().thirdFoundSecret();
			} else if ( chestName == "chest4" ) {
				variables.GetComponent<HeroVariables>().fourthFoundSecret();
			} else if ( chestName == "chest5" ) {
				variables.GetComponent<HeroVariables>().fifthFoundSecret();
			} else if ( chestName == "chest6" ) {
				variables.GetComponent<HeroVariables>().sixthFoundSecret();
			} else if ( chestName == "chest7" ) {
				variables.GetComponent<HeroVariables>().seventhFoundSecret();
			} else if ( chestName == "chest8" ) {
				variables.GetComponent<HeroVariables>().eighthFoundSecret();
			}

			// Set after the reward call; on the next frame checkSecret again takes opened from
			// HeroVariables.
			opened = true;
			info.active = true;
			arrow.active = false;
			button.active = false;
			StartCoroutine ( chestOpened() );
		}		
	}

	/// <summary>
	/// Hides info three seconds after opening; arrow and button stay hidden because opened keeps
	/// the trigger from showing them again.
	/// </summary>
	IEnumerator chestOpened(){
		yield return new WaitForSeconds (3.0f);
		info.active = false;
	}
}
