/*
 * Decides each frame, from LevelDetails.currentSceneName and the HeroVariables cutscene flags,
 * whether the current scene plays a dialog. Some scenes set showCutscene, which activates cutscene
 * and dialogGUI. Others keep loading a separate cutscene or boss scene while their flag is unset.
 * hideCutscene is called when the dialog ends. It sets the scene's flag, then clears showCutscene
 * and hides both objects. Setting the flag is what keeps the dialog hidden: without it the next
 * Update would raise showCutscene again.
 */
using UnityEngine;

public class CutsceneManager : MonoBehaviour {

	public GameObject cutscene;
	public GameObject dialogGUI;
	public GameObject level;
	/// <summary>
	/// Only set true in Update and cleared in hideCutscene, so once raised the dialog stays active
	/// until hideCutscene runs.
	/// </summary>
	public bool showCutscene;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// The scene name is tested in one else-if chain, so at most one branch runs per frame; a
		// scene not listed leaves showCutscene as it was.
		if ( level.GetComponent<LevelDetails>().currentSceneName == "scene_2" ) {

			bool oldCutscene = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene01;

			// Only an unseen cutscene raises the latch; a seen one never lowers it.
			if (!oldCutscene) {
				showCutscene = true;
			}

		} else if (level.GetComponent<LevelDetails>().currentSceneName == "scene_5") {

			bool oldCutscene = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene02;
			
			if (!oldCutscene) {
				showCutscene = true;
			}

		} else if (level.GetComponent<LevelDetails>().currentSceneName == "scene_11") {

			bool oldCutscene = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene03;
			bool hasWeapon = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().knifeShoot;
			
			// scene_11 shows its dialog only if the dialog is unseen and the player has no knife
			// yet.
			if (!oldCutscene && !hasWeapon) {
				showCutscene = true;
			}

		} else if (level.GetComponent<LevelDetails>().currentSceneName == "scene_14") {
			
			bool oldCutscene = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene04;
			
			if (!oldCutscene) {
				showCutscene = true;
			}

		} else if (level.GetComponent<LevelDetails>().currentSceneName == "scene_15") {

			bool oldCutscene = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene05;
			
			if (!oldCutscene) {
				// Loads a separate scene. cutscene05 is set later by hideCutscene when the current
				// scene is scene_cutscene_1; scene_37, scene_63 and scene_80 follow the same
				// pattern.
				Application.LoadLevel("scene_cutscene_1");
			}

		} else if (level.GetComponent<LevelDetails>().currentSceneName == "scene_20") {

			bool oldCutscene = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene06;
			
			if (!oldCutscene) {
				showCutscene = true;
			}

		} else if (level.GetComponent<LevelDetails>().currentSceneName == "scene_37") {

			bool oldCutscene = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene07;
			
			if (!oldCutscene) {
				Application.LoadLevel("scene_cutscene_2");
			}

		} else if (level.GetComponent<LevelDetails>().currentSceneName == "scene_38") {

			bool oldCutscene = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().firstBossDefeated;
			
			if (!oldCutscene) {
				// The boss scene loads on every visit until firstBossDefeated is set, which this
				// class never does.
				Application.LoadLevel("scene_boss_spider");
			}

		} else if (level.GetComponent<LevelDetails>().currentSceneName == "scene_39") {

			bool oldCutscene = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene08;
			bool hasDoubleJump = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().doubleJump;
			
			// Sends the player on to scene_42 once double jump is owned and cutscene08 is unset;
			// only hideCutscene in scene_44 sets cutscene08.
			if (!oldCutscene && hasDoubleJump) {
				Application.LoadLevel("scene_42");
			}

		} else if (level.GetComponent<LevelDetails>().currentSceneName == "scene_42") {

			bool oldCutscene = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene09;
			
			if (!oldCutscene) {
				showCutscene = true;
			}

		} else if (level.GetComponent<LevelDetails>().currentSceneName == "scene_44") {

			bool oldCutscene = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene10;
			
			if (!oldCutscene) {
				showCutscene = true;
			}
		
		}  else if (level.GetComponent<LevelDetails>().currentSceneName == "scene_63") {

			bool oldCutscene = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene11;
			
			if (!oldCutscene) {
				Application.LoadLevel("scene_cutscene_3");
			}

		} else if (level.GetComponent<LevelDetails>().currentSceneName == "scene_64") {

			bool oldCutscene = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().secondBossDefeated;
			
			if (!oldCutscene) {
				Application.LoadLevel("scene_boss_frog");
			}

		} else if (level.GetComponent<LevelDetails>().currentSceneName == "scene_65") {

			bool oldCutscene = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene12;
			
			if (!oldCutscene) {
				showCutscene = true;
			}

		} else if (level.GetComponent<LevelDetails>().currentSceneName == "scene_77") {

			bool oldCutscene = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene13;
			
			if (!oldCutscene) {
				showCutscene = true;
			}

		} else if (level.GetComponent<LevelDetails>().currentSceneName == "scene_80") {

			bool oldCutscene = GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene14;
			
			if (!oldCutscene) {
				Application.LoadLevel("scene_cutscene_4");
			}

		}
		
		// Re-activates the objects every frame rather than once, since the latch stays true.
		if (showCutscene) {
			cutscene.active = true;
			dialogGUI.active = true;
		}

	}
	
	/// <summary>
	/// The scene names here must match those tested in Update, or a finished dialog is not
	/// remembered and plays again. scene_38 and scene_64 have no branch, since boss flags gate
	/// them.
	/// </summary>
	public void hideCutscene() {

		if ( level.GetComponent<LevelDetails>().currentSceneName == "scene_2" ) {
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene01 = true;
		} else if ( level.GetComponent<LevelDetails>().currentSceneName == "scene_5" ) {
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene02 = true;
		} else if ( level.GetComponent<LevelDetails>().currentSceneName == "scene_11" ) {
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene03 = true;
		} else if ( level.GetComponent<LevelDetails>().currentSceneName == "scene_14" ) {
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene04 = true;
		} else if ( level.GetComponent<LevelDetails>().currentSceneName == "scene_cutscene_1" ) {
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene05 = true;
		} else if ( level.GetComponent<LevelDetails>().currentSceneName == "scene_20" ) {
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene06 = true;
		} else if ( level.GetComponent<LevelDetails>().currentSceneName == "scene_cutscene_2" ) {
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene07 = true;
		} else if ( level.GetComponent<LevelDetails>().currentSceneName == "scene_42" ) {
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene09 = true;
		} else if ( level.GetComponent<LevelDetails>().currentSceneName == "scene_44" ) {
			// Finishing the scene_44 dialog also sets cutscene08, which stops scene_39 from
			// redirecting to scene_42.
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene08 = true;
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene10 = true;
		} else if ( level.GetComponent<LevelDetails>().currentSceneName == "scene_cutscene_3" ) {
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene11 = true;
		} else if ( level.GetComponent<LevelDetails>().currentSceneName == "scene_65" ) {
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene12 = true;
		} else if ( level.GetComponent<LevelDetails>().currentSceneName == "scene_77" ) {
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene13 = true;
		} else if ( level.GetComponent<LevelDetails>().currentSceneName == "scene_cutscene_4" ) {
			GameObject.Find("HeroVariables").GetComponent<HeroVariables>().cutscene14 = true;
		}

		showCutscene = false;
		cutscene.active = false;
		dialogGUI.active = false;

	}
}
