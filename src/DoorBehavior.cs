/*
 * Keeps a door's animation matched to a flag on the HeroVariables object. The LevelDetails scene
 * name selects door01 for scene_15 or door02 for scene_19, and a true flag sets AnimState to 1.
 * Start, mobileTrigger and Update all run this lookup, and mobileTrigger first sets door01 in
 * scene_15.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DoorBehavior : MonoBehaviour {
	public GameObject variables;
	public bool opened;
	private Animator animator;
	// Use this for initialization
	void Start () {
		// If HeroVariables is not in the scene yet, variables stays empty and Update retries the
		// lookup every frame.
		variables = GameObject.Find ("HeroVariables");
		animator = GetComponent<Animator> ();
		if (variables) {
			string sceneName = GameObject.Find ("LevelDetails").GetComponent<LevelDetails>().currentSceneName;;
			if(sceneName == "scene_15"){
				opened = variables.GetComponent<HeroVariables> ().door01;
				if (opened == true) {
					animator.SetInteger ("AnimState", 1);
				}
			}
			else if(sceneName == "scene_19"){
				opened = variables.GetComponent<HeroVariables> ().door02;
				if (opened == true) {
					animator.SetInteger ("AnimState", 1);
				}
			}
		}
	}

	public void mobileTrigger(){
		// When HeroVariables has not been found yet, this call only does the lookup and leaves the
		// door unchanged, so a second call is needed to open it.
		if (!variables) {
			variables = GameObject.Find ("HeroVariables");
		}else{
			string sceneName = GameObject.Find ("LevelDetails").GetComponent<LevelDetails>().currentSceneName;;
			if(sceneName == "scene_15"){
				variables.GetComponent<HeroVariables> ().door01 = true;
				opened = variables.GetComponent<HeroVariables> ().door01;
				if (opened == true) {
					animator.SetInteger ("AnimState", 1);
				}
			}
			else if(sceneName == "scene_19"){
				// In scene_19, door02 is only read here and never set, so the animation changes
				// only if the flag is already true.
				opened = variables.GetComponent<HeroVariables> ().door02;
				if (opened == true) {
					animator.SetInteger ("AnimState", 1);
				}
			}
		}
	}

	// Update is called once per frame
	void Update () {
		if (!variables) {
			variables = GameObject.Find ("HeroVariables");
		}else{
			string sceneName = GameObject.Find ("LevelDetails").GetComponent<LevelDetails>().currentSceneName;;
			if(sceneName == "scene_15"){
				opened = variables.GetComponent<HeroVariables> ().door01;
				if (opened == true) {
					animator.SetInteger ("AnimState", 1);
				}
			}
			else if(sceneName == "scene_19"){
				opened = variables.GetComponent<HeroVariables> ().door02;
				if (opened == true) {
					animator.SetInteger ("AnimState", 1);
				}
			}
		}
	}
}
