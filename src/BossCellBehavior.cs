/*
 * Boss-room version of the chasing cell, with four lives and speed 10. It uses the same 160-unit
 * horizontal chase, and each weapon hit costs a life after a 0.1 s delay. Each frame it reads the
 * dead flag on the Boss object's BossMutantBehavior; once that flag is set, the cell stops chasing
 * and explodes without a sound. Running out of lives also explodes it and plays the HeroVariables
 * death sound, but leaves killCount untouched.
 */
using UnityEngine;
using System.Collections;

public class BossCellBehavior : MonoBehaviour {
	private int lives = 4;
	private int initSpeed = 10;

	public GameObject variables;
	public GameObject explosion;
	public GameObject player;
	public GameObject boss;
	private Animator animator;
	private bool dead;
	private bool follow;
	private bool defeat;

	void Start () {
		animator = GetComponent<Animator>();
		if(!variables){
			variables = GameObject.Find("HeroVariables");
		}
		if(!player){
			player = GameObject.Find("Player");
		}
		if(!boss){
			boss = GameObject.Find("Boss");
		}
	}

	void OnTriggerEnter2D(Collider2D target){
		if(target.gameObject.tag == "Weapon"){
			if(lives > 0){
				animator.SetInteger("AnimState",1);
				StartCoroutine(exitTint());
			}
		}
	}

	/// <summary>
	/// The life is taken only after the tint delay and never below zero, so hits arriving while
	/// lives is already 0 change nothing.
	/// </summary>
	IEnumerator exitTint(){
		yield return new WaitForSeconds(.1f);
		if(lives > 0){
			lives--;
		}
		animator.SetInteger("AnimState",0);
	}

	void Update () {
		if(!variables){
			variables = GameObject.Find("HeroVariables");
		}
		if(!player){
			player = GameObject.Find("Player");
		}
		// defeat is refreshed only on frames where Boss was already found; on the frame the lookup
		// succeeds it keeps its old value.
		if(!boss){
			boss = GameObject.Find("Boss");
		}else{
			defeat = boss.GetComponent<BossMutantBehavior>().dead;
		}
		if(lives == 0){
			Vector3 pos = new Vector3(transform.position.x,transform.position.y, transform.position.z);
			Destroy(this.gameObject);
			GameObject anim = Instantiate (explosion, pos, Quaternion.identity);
			if(variables){
				variables.GetComponent<HeroVariables>().soundDeath();
			}
		}
		// Chasing stops for good once the boss is defeated, even if the player is in range.
		if(player && !defeat){
			if(player.transform.position.x < transform.position.x){
				if(transform.position.x - player.transform.position.x < 160){
					follow = true;
				}else{
					follow = false;
				}
			}else if(player.transform.position.x > transform.position.x){
				if(player.transform.position.x - transform.position.x < 160){
					follow = true;
				}else{
					follow = false;
				}
			}else{
				follow = false;
			}
			if(transform.position != player.transform.position && follow){
				Vector3 target = new Vector3(player.transform.position.x, player.transform.position.y, transform.position.z);
				transform.position = Vector3.MoveTowards(transform.position, target, initSpeed * Time.deltaTime);
			}
		}
		// Destroy is deferred, so the explosion is created from the position read just before it.
		if(defeat){
			Vector3 pos = new Vector3(transform.position.x,transform.position.y, transform.position.z);
			Destroy(this.gameObject);
			GameObject anim = Instantiate (explosion, pos, Quaternion.identity);
		}
	}
}
