/*
 * Opens a gate once HeroVariables.first_trigger_active is set. OpenGate waits one second and sets
 * open, which lets Update slide the block to target. goWhereYouCameFrom then waits five more
 * seconds, stores currentLevelNum as "roomID" in PlayerPrefs and loads prev_scene.
 */
using UnityEngine;
using System.Collections;

public class GateBlockBehavior : MonoBehaviour {
	public string prev_scene;
	public int currentLevelNum;
	
	public GameObject variables;
	public Transform target;
	private bool open;
	private bool opening;

	// Use this for initialization
	void Start () {
		// When Start has to look HeroVariables up, the flag is not checked here; Update checks it
		// from the next frame on.
		if(!variables)
		{
			variables = GameObject.Find("HeroVariables");
		}
		else{
			bool first_trigger_active = variables.GetComponent<HeroVariables>().first_trigger_active;
			
			if(first_trigger_active){
				StartCoroutine(OpenGate());
			}
		}
	}
	
	 IEnumerator OpenGate() {
			// This is set before the first yield, so it is already true when StartCoroutine
			// returns, and Update's !opening guard starts the sequence only once.
			opening = true;
	        //WAIT A LITTLE TO SWITCH
	        yield return new WaitForSeconds(1);
			
			open = true;
			
			StartCoroutine(goWhereYouCameFrom());
        }
	
		IEnumerator goWhereYouCameFrom() {
	        //WAIT A LITTLE TO SWITCH
	        yield return new WaitForSeconds(5);
			//save current level
			PlayerPrefs.SetInt("roomID", currentLevelNum);
			
			//NEXT SCENE
     		Application.LoadLevel(prev_scene);
        }
	
	// Update is called once per frame
	void Update () {
		if(!variables)
		{
			variables = GameObject.Find("HeroVariables");
		}else{
			Debug.Log(variables.GetComponent<HeroVariables>().first_trigger_active);
			bool first_trigger_active = variables.GetComponent<HeroVariables>().first_trigger_active;
			
			if(first_trigger_active && !opening){
				StartCoroutine(OpenGate());
			}
		}
	
		if(transform.position != target.position && open)
		{
			 // The block moves 16 units per second and stops exactly on target, since MoveTowards
			 // never overshoots.
			 transform.position = Vector3.MoveTowards(transform.position, target.position, 16 * Time.deltaTime);
		}
	}
}
