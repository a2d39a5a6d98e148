/*
 * Scripted boss fight. On start it freezes the player's Walk and Jump, then after 4 s replaces the
 * open doors with locked ones. Its coroutines then loop: reveal animation after 4 s, head shown
 * for 3 s, head hidden, body hidden after 1 s, move to a random spot and spawn an enemy wave, then
 * start over 1 s later. hit() removes one of 22 lives. At zero lives, Update freezes the player
 * and sets off explosions every half second until ammount runs out, then marks the second boss
 * defeated and reopens the doors.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BossFrogBehavior : MonoBehaviour {
	private int lives = 22;
	public int ammount = 12;
	private bool doorsOpen;
	
	public GameObject variables;
	public GameObject player;
	public GameObject mobileInput;
	public GameObject bossHead;
	public GameObject door1;
	public GameObject door2;
	public GameObject lockedDoor1;
	public GameObject lockedDoor2;
	public GameObject cell;
	public GameObject frog;
	public GameObject rock;
	private bool reveal;

	public AudioSource audio;
	public AudioClip close;
	public AudioClip damage;

	private Animator animator;
	public Transform[] enemyPosArray;
	public GameObject enemyCell;
	public GameObject enemyFrog;
	public GameObject enemyRock;
	public Transform[] cellPosArray;
	public Transform[] frogPosArray;
	public Transform[] rockPosArray;
	private int range;
	private int prevRange;
	public bool hideInterface = true;
	private bool dead;

	public GameObject explosion;
	public Transform[] explosionArray;
	protected float lastExplosionTime;
	protected float explosionDelay = 0.5f;

	void Start () {
		animator = GetComponent<Animator>();
		if(!variables){
			variables = GameObject.Find("HeroVariables");
		}
		holdPlayer();
		StartCoroutine(closeDoors());
	}

	void closeDoorsAudio(){
		bool acceptAudio = variables.GetComponent<HeroVariables>().fxActive;
		if(acceptAudio){
			audio.clip = close;
			audio.Play();
		}
	}

	void damageAudio(){
		bool acceptAudio = variables.GetComponent<HeroVariables>().fxActive;
		if(acceptAudio){
			audio.clip = damage;
			audio.Play();
		}
	}

	/// <summary>
	/// player is never looked up by name, so it must already be assigned before Start calls this.
	/// </summary>
	void holdPlayer(){
		player.GetComponent<Walk>().holdOn = true;
		player.GetComponent<Jump>().holdOn = true;
	}

	/// <summary>
	/// Also clears hideInterface, so the interface is shown only while the player can move.
	/// </summary>
	void releasePlayer(){
		hideInterface = false;
		player.GetComponent<Walk>().holdOn = false;
		player.GetComponent<Jump>().holdOn = false;
	}

	IEnumerator closeDoors(){
		yield return new WaitForSeconds(4);
		door1.active = false;
		door2.active = false;
		lockedDoor1.active = true;
		lockedDoor2.active = true;
		closeDoorsAudio();
		StartCoroutine(revealHimself());
	}

	/// <summary>
	/// Update calls this every frame once the explosions are over; doorsOpen keeps the doors from
	/// being toggled again before the deferred Destroy removes the boss.
	/// </summary>
	void openDoors(){
		if(!doorsOpen){
			doorsOpen = true;
			door1.active = true;
			door2.active = true;
			lockedDoor1.active = false;
			lockedDoor2.active = false;
			Destroy(this.gameObject);
		}
	}

	IEnumerator revealHimself(){
		yield return new WaitForSeconds(4);
		animator.SetInteger("AnimState",1);
		StartCoroutine(revealRoar());
	}

	IEnumerator revealRoar(){
		yield return new WaitForSeconds(3);
		bossHead.active = true;
		StartCoroutine(hideRoar());
	}

	IEnumerator hideRoar(){
		yield return new WaitForSeconds(3);
		bossHead.GetComponent<FrogHeadBehavior>().restoreAnimation();
		bossHead.active = false;
		StartCoroutine(hideHimself());
	}

	/// <summary>
	/// The dead check is what ends the cycle: after the final hit, no further move or wave is
	/// started.
	/// </summary>
	IEnumerator hideHimself(){
		yield return new WaitForSeconds(1);
		if(!dead){
			animator.SetInteger("AnimState",2);
			StartCoroutine(manageDest());
			StartCoroutine(deployRandomEnemy());
		}
	}

	/// <summary>
	/// The local range hides the field of the same name, so picking a spot does not disturb the
	/// wave rotation. Random.Range(0, 3) on ints returns 0, 1 or 2, so enemyPosArray needs at least
	/// three entries.
	/// </summary>
	IEnumerator manageDest(){
		releasePlayer();
		yield return new WaitForSeconds(1);
		int range = Random.Range (0, 3);
		transform.position = new Vector3(enemyPosArray[range].transform.position.x, transform.position.y, transform.position.z);
		StartCoroutine(waitForNextWave());
	}

	/// <summary>
	/// The range field starts at 0 and is raised before use, so waves go rocks (4), frogs (3),
	/// cells (2), then repeat. Frogs always use the first three frogPosArray points.
	/// </summary>
	IEnumerator deployRandomEnemy(){
		yield return new WaitForSeconds(1);
		range ++;
		if(range > 2){
			range = 0;
		}
		if(range == 0){
			for(int i = 0; i < 2; i++){
				int rangePos = Random.Range(0, cellPosArray.Length);

				// Avoids reusing the previous spawn index by moving up one, or down one at the
				// last slot. Example with 4 slots and prevRange 3: a roll of 3 becomes 2.
				// prevRange is shared between the cell and rock waves.
				if(rangePos == prevRange){
					if(rangePos + 1 <= cellPosArray.Length - 1){
						rangePos ++;
					}else{
						rangePos --;
					}
				}
				prevRange = rangePos;
				Vector3 pos = new Vector3(cellPosArray[rangePos].transform.position.x, cellPosArray[rangePos].transform.position.y, cellPosArray[rangePos].transform.position.z);
				GameObject instance = Instantiate (enemyCell, pos, Quaternion.identity);
			}
		}else if(range == 1){
			for(int i = 0; i < 4; i++){
				int rangePos = Random.Range(0, rockPosArray.Length);
				
				if(rangePos == prevRange){
					if(rangePos + 1 <= rockPosArray.Length - 1){
						rangePos ++;
					}else{
						rangePos --;
					}
				}
				prevRange = rangePos;
				Vector3 pos = new Vector3(rockPosArray[rangePos].transform.position.x, rockPosArray[rangePos].transform.position.y, rockPosArray[rangePos].transform.position.z);
				GameObject instance = Instantiate (enemyRock, pos, Quaternion.identity);
			}
		}else if(range == 2){
			for(int i = 0; i < 3; i++){
				Vector3 pos = new Vector3(frogPosArray[i].transform.position.x, frogPosArray[i].transform.position.y, frogPosArray[i].transform.position.z);
				GameObject instance = Instantiate (enemyFrog, pos, Quaternion.identity);
			}
		}
	}

	/// <summary>
	/// Restarting revealHimself here closes the loop begun in closeDoors.
	/// </summary>
	IEnumerator waitForNextWave(){
		yield return new WaitForSeconds(1);
		StartCoroutine(revealHimself());
	}

	/// <summary>
	/// Lives never drop below zero, and dead is set on the hit that takes the last life.
	/// </summary>
	public void hit(){
		if(lives > 0){
			lives--;
			if(lives < 1){
				dead = true;
			}
		}
	}

	void Update () {
		if(!variables){
			variables = GameObject.Find("HeroVariables");
		}
		if(dead){
			bossHead.active = false;
			hideInterface = true;
			player.GetComponent<Walk>().holdOn = true;
			player.GetComponent<Jump>().holdOn = true;
			holdPlayer();
			// ammount counts the explosions still to play; with 12 and a 0.5 s delay the sequence
			// lasts about 6 s. Each explosion goes to a random explosionArray point with z set to
			// 0.
			if(ammount > 0){
				if (Time.time > lastExplosionTime + explosionDelay) {
					lastExplosionTime = Time.time;
					ammount --;
					int arrayPos = Random.Range(0, explosionArray.Length);
					Vector3 pos = new Vector3(explosionArray[arrayPos].transform.position.x, explosionArray[arrayPos].transform.position.y);
					GameObject anim = Instantiate (explosion, pos, Quaternion.identity);
					damageAudio();
				}
			}else{
				hideInterface = true;
				player.GetComponent<Walk>().holdOn = true;
				player.GetComponent<Jump>().holdOn = true;
				holdPlayer();
				if(variables){
					// The boss-defeated music on the Main Camera's GameSounds only plays if
					// HeroVariables has been found.
					GameObject.Find("Main Camera").GetComponent<GameSounds>().bossDefeated();
				}
				Vector3 pos = new Vector3(transform.position.x,transform.position.y, transform.position.z);
				// The defeat flag is written to HeroVariables found by name again, not through the
				// cached variables field.
				GameObject.Find("HeroVariables").GetComponent<HeroVariables>().secondBossDefeated = true;
				GameObject anim = Instantiate (explosion, pos, Quaternion.identity);
				openDoors();
			}
		}
	}
}
