/*
 * Cutscene actor. makeRun starts the run animation and sets that scene's cutscene flag on
 * HeroVariables. It then either lets Update move the actor toward target at 60 units per second
 * or, in scene_cutscene_4, starts a fade. While fading, alpha falls by 0.5 per second, and once it
 * is no longer above -1 nextScene is loaded.
 */
using UnityEngine;

public class DarkHero : MonoBehaviour {

	private Animator animator;
	public Transform target;
	public string currentScene;
	public string nextScene;
	private bool canRun;
	private bool disappear;
	private float fadePerSecond = .5f;

	void Start () {
		animator = GetComponent<Animator>();
	}

	/// <summary>
	/// The animation changes in any scene, but movement or fading starts only for the four named
	/// scenes.
	/// </summary>
	public void makeRun(){
		animator.SetInteger("AnimState",1);
		if(currentScene == "scene_cutscene_1"){
			GameObject variables = GameObject.Find("HeroVariables");
			variables.GetComponent<HeroVariables>().cutscene05 = true;
			canRun = true;
		}else if(currentScene == "scene_cutscene_2"){
			GameObject variables = GameObject.Find("HeroVariables");
			variables.GetComponent<HeroVariables>().cutscene07 = true;
			canRun = true;
		}else if(currentScene == "scene_cutscene_3"){
			GameObject variables = GameObject.Find("HeroVariables");
			variables.GetComponent<HeroVariables>().cutscene11 = true;
			canRun = true;
		}else if(currentScene == "scene_cutscene_4"){
			GameObject variables = GameObject.Find("HeroVariables");
			variables.GetComponent<HeroVariables>().cutscene14 = true;
			Disappear();
		}

	}

	public void Disappear(){
		disappear = true;
		GameObject variables = GameObject.Find("HeroVariables");
		variables.GetComponent<HeroVariables>().cutscene14 = true;
	}

	void Update () {
		// canRun is switched off when target is reached, so the actor stays there unless makeRun
		// is called again.
		if(transform.position != target.position && canRun){
			transform.position = Vector3.MoveTowards(transform.position, target.position, 60 * Time.deltaTime);
		}else{
			canRun = false;
		}
		if(disappear){
			Material mat = GetComponent<Renderer>().material;
			Color color = mat.color;
			// Starting from alpha 1, it takes about 4 s to reach -1, and for roughly the last 2 s
			// the actor is already invisible.
			if(mat.color.a > -1){
				mat.color = new Color(color.r, color.g, color.b, color.a-(fadePerSecond * Time.deltaTime));
			}else{
				Application.LoadLevel(nextScene);
			}
		}
	}
}
