/*
 * Implements a lever the player pulls with Up, or through openFromMobile, while inside its
 * trigger; the sprite shows sprites[1] when opened and sprites[0] otherwise. Only the lever named
 * trigger_1 has a lasting effect: pulling it calls firstTriggerActivate on HeroVariables and warps
 * to warp_scene_name after one second. Each frame, its opened state is re-read from
 * first_trigger_active. Other levers only set opened locally.
 */
using UnityEngine;
using System.Collections;

public class LeverBehavior : MonoBehaviour
{
	public GameObject variables;
	public GameObject arrow;
	public GameObject button;
	public bool towardSign;
	public bool opened;
	public string leverName;
	public string warp_scene_name;
	public Sprite[] sprites;
	// Use this for initialization
	void Start()
	{
		variables = GameObject.Find("HeroVariables");
		// trigger_1 requires HeroVariables at Start, or this line throws.
		opened = leverName == "trigger_1" && variables.GetComponent<HeroVariables>().first_trigger_active;
	if (opened)
	{
		GetComponent<SpriteRenderer>().sprite = sprites[1];
	}
	else
	{
		GetComponent<SpriteRenderer>().sprite = sprites[0];
	}
	arrow.SetActive(false);
	}

	void OnTriggerEnter2D(Collider2D target)
	{
		if (target.gameObject.tag == "Player" && !opened)
		{
			towardSign = true;
			arrow.SetActive(true);
			button.SetActive(true);
		}

	}
	void OnTriggerExit2D(Collider2D target)
	{
		if (target.gameObject.tag == "Player")
		{
			towardSign = false;
			arrow.SetActive(false);
			button.SetActive(false);
		}
	}
	/// <summary>
	/// Mirrors the Up key branch in Update, but without its opened and towardSign checks.
	/// </summary>
	public void openFromMobile()
	{
		if (leverName == "trigger_1") {
			var script = variables.GetComponent<HeroVariables>();
			script.firstTriggerActivate();
			StartCoroutine(warpToScene());
			
		}
		opened = true;
		arrow.SetActive(false);
		button.SetActive(false);
		
	}
	
	private void checkTriggers(){

	
		if (leverName == "trigger_1") {
			opened = variables.GetComponent<HeroVariables>().first_trigger_active;
			
		}
		if (opened)
		{
			GetComponent<SpriteRenderer>().sprite = sprites[1];
		}
		else
		{
			GetComponent<SpriteRenderer>().sprite = sprites[0];
		}
	}
	
	
	
	IEnumerator warpToScene(){
		
		yield return new WaitForSeconds(1);
		Application.LoadLevel (warp_scene_name);
		
	}
	
	void Update()
	{

		if (!variables)
		{
			variables = GameObject.Find("HeroVariables");
		}
		// For trigger_1 this runs before the key check, so opened, and with it the sprite, follows
		// HeroVariables every frame.
		checkTriggers();
		if (Input.GetKeyDown(KeyCode.UpArrow) && !opened && towardSign)
		{
			if (leverName == "trigger_1" && towardSign) {
				var script = variables.GetComponent<HeroVariables>();
				script.firstTriggerActivate();
				StartCoroutine(warpToScene());
				
			}
			opened = true;
			arrow.SetActive(false);
			button.SetActive(false);
		}

	}
}
