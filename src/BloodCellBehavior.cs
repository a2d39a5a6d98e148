/*
 * Enemy cell that chases the player while the horizontal gap is under 160 units. Each weapon hit
 * shows a 0.1 s tint and then costs one of three lives. On the last life it adds one to the saved
 * killCount, spawns an explosion and plays the death sound. It also removes itself whenever a
 * DragonHead object reports dead. HeroVariables and Player are looked up by name in Start and
 * again each frame while missing.
 */
using UnityEngine;
using System.Collections;

public class BloodCellBehavior : MonoBehaviour {

	public GameObject variables;
	public GameObject explosion;
	public GameObject player;
	private Animator animator;
	private bool dead;
	private bool follow;
	private int lives = 3;
	private int initSpeed = 16;
	public bool instantDeath;

	void Start () {
		animator = GetComponent<Animator>();
		if(!variables){
			variables = GameObject.Find("HeroVariables");
		}
		if(!player){
			player = GameObject.Find("Player");
		}
	
	}

	/// <summary>
	/// Lives are not taken here but in exitTint after the delay, so several hits within 0.1 s each
	/// start their own coroutine and each removes a life.
	/// </summary>
	void OnTriggerEnter2D(Collider2D target){
		if(target.gameObject.tag == "Weapon"){
			if(lives > 0){
				animator.SetInteger("AnimState",1);
				StartCoroutine(exitTint());
			}
		}
	}

	IEnumerator exitTint(){
		yield return new WaitForSeconds(.1f);
		if(lives > 0){
			lives--;
		}
		animator.SetInteger("AnimState",0);
	}

	void Update () {
		GameObject bossHead = GameObject.Find("DragonHead");
		if(bossHead){
			instantDeath = bossHead.GetComponent<BossDragonHeadBehavior>().dead;
		}
		if(instantDeath){
			Destroy(this.gameObject);
		}
		if(!variables){
			variables = GameObject.Find("HeroVariables");
		}
		if(!player){
			player = GameObject.Find("Player");
		}
		// Destroy is deferred to the end of the frame, so the explosion is spawned from the
		// position captured before it, and the chase code below still runs this one last frame.
		if(lives == 0){
			int killCount = PlayerPrefs.GetInt("killCount");
			killCount ++;
			PlayerPrefs.SetInt ("killCount", killCount);
			Vector3 pos = new Vector3(transform.position.x,transform.position.y, transform.position.z);
			Destroy(this.gameObject);
			GameObject anim = Instantiate (explosion, pos, Quaternion.identity);
			if(variables){
				variables.GetComponent<HeroVariables>().soundDeath();
			}
		}
		if(player){
			// Only horizontal distance counts, and an equal x stops following. Example: player at
			// x=100 and cell at x=250 gives a gap of 150, so the cell moves toward the player at
			// 16 units per second.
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
	}
}
