/* 
	BossDragonHeadBehavior

	Notes:
		The Boss has HP, and takes damaged from the player and then activate explosions, in order to defeat it, and closes the level
	
*/
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

/// <summary>
/// Flow: RevealHimself starts the head moving to the right idle point, then openMouth and
/// HideHimself send it to the right hide point; from then on SearchForPosition, a reveal, an attack
/// and a hide repeat on a random side, each attack spawning one enemy type in turn until 26 hits
/// kill it.
/// </summary>
public class BossDragonHeadBehavior : MonoBehaviour {
	/// <summary>
	/// Current pose, 0 or 1, set through animFrame; hit reactions and their reset choose AnimState
	/// from it.
	/// </summary>
	private int currentFrame = 1;
	public GameObject sceneRules;
	public Transform idlePositionRight;
	public Transform idlePositionLeft;
	public Transform hideRight;
	public Transform hideLeft;
	
	public int initSpeed = 100;
	public int moveSpeed = 60;    
	public bool deploy;
	public bool revealHimself;
	public bool hideHimselfToLeft;
	public bool hideHimselfToRight;
	public bool revFromLeft;
	public bool revFromRight;
	private Animator animator;
	
	public bool dead;
	private int lives = 26;
	/// <summary>
	/// Death explosions, one per explosionDelay; 24 at 0.5 seconds lasts about 12 seconds.
	/// </summary>
	public int ammount = 24;
	protected float explosionDelay = 0.5f;

	public GameObject enemyCell;
	public GameObject enemyRoach;
	public GameObject enemyFirewall;
	public Transform[] cellPosArray;
	public Transform[] roachPosArray;
	/// <summary>
	/// Counts attacks modulo 3 to rotate roach, cell and projectile spawns.
	/// </summary>
	private int attackCount = 0;

	public GameObject explosion;
	public Transform[] explosionArray;
	protected float lastExplosionTime;


	void Start () {
		animator = GetComponent<Animator> ();
	}

	public void animFrame(int frame){
		currentFrame = frame;
	}

	// Damage
	void OnTriggerEnter2D( Collider2D target ){
		// The hit itself only changes the animation; the life is taken 0.1 seconds later in
		// exitTint.
		if( target.gameObject.tag == "Weapon" && lives > 0 )
		{
			if( currentFrame == 0 ){
				animator.SetInteger("AnimState",2);
			}else if( currentFrame == 1 ){
				animator.SetInteger("AnimState",3);
			}
				
			// Flash
			StartCoroutine( exitTint () );
		}
	}

	/// <summary>
	/// Each hit starts its own copy, so two hits close together both take a life; lives never goes
	/// below zero because of the check.
	/// </summary>
	private IEnumerator exitTint(){
		yield return new WaitForSeconds(0.1f);
		if( lives > 0 ){
			lives -= 1;
			if (lives < 1){
				dead = true;
			}
		}
		if( currentFrame == 0 ){
			animator.SetInteger("AnimState",0);
		}else if( currentFrame == 1 ){
			animator.SetInteger("AnimState",1);
		}
	}

	public void RevealHimself(){
		revealHimself = true;
	}

	/// <summary>
	/// Runs once after the first reveal: mouth pose after 2 seconds, then HideHimself adds 2 more
	/// before the retreat.
	/// </summary>
	private IEnumerator openMouth(){
		yield return new WaitForSeconds(2f);
		animator.SetInteger("AnimState",1);
		StartCoroutine( HideHimself() );
	}

	private IEnumerator HideHimself(){
		yield return new WaitForSeconds(2f);
		hideHimselfToRight = true;
	}

	private IEnumerator SearchForPosition(){
		// Flags are cleared before the first yield, so Update stops starting new copies on the
		// very frame this one begins.
		hideHimselfToLeft = false;
		hideHimselfToRight = false;
		animator.SetInteger("AnimState",0);
		yield return new WaitForSeconds(1f);
		sceneRules.GetComponent<FinalBossBehavior>().releasePlayer();
		// Integer range 0 to 2 yields only 0 or 1, one value per side.
		int rand = Random.Range(0,2);
		Debug.Log(rand);
		if(rand == 1){
			placeFromLeft();
		}else if(rand == 0){
			placeFromRight();
		}
	}

	private void placeFromRight(){
		this.transform.position = new Vector3(hideRight.transform.position.x,hideRight.transform.position.y,hideRight.transform.position.z);
		this.transform.localScale = new Vector3(1f,1f,1f);
		StartCoroutine( revealRight () );
	}

	private void placeFromLeft(){
		this.transform.position = new Vector3(hideLeft.transform.position.x,hideLeft.transform.position.y,hideLeft.transform.position.z);
		// A negative x scale mirrors the head so it faces into the arena from the left.
		this.transform.localScale = new Vector3(-1f,1f,1f);
		StartCoroutine( revealLeft () );
	}

	private IEnumerator revealRight(){
		yield return new WaitForSeconds(3f);
		revFromRight = true;
	}

	private IEnumerator revealLeft(){
		yield return new WaitForSeconds(3f);
		revFromLeft = true;
	}

	private IEnumerator attackRight(){
		// Cleared before waiting so Update starts only one attack while the head sits at the idle
		// point.
		revFromRight = false;
		yield return new WaitForSeconds(3f);
		animator.SetInteger("AnimState",1);
		StartCoroutine( hideFromRight () );
		deployRandomEnemy();
	}

	private IEnumerator attackLeft(){
		revFromLeft = false;
		yield return new WaitForSeconds(3f);
		animator.SetInteger("AnimState",1);
		StartCoroutine( hideFromLeft () );
		deployRandomEnemy();
	}

	/// <summary>
	/// Example: successive calls give attackCount 1, 2, 3, 1, so roach, cell, projectile, roach.
	/// </summary>
	private void deployRandomEnemy(){
		attackCount += 1;
		if( attackCount > 3 ){
			attackCount = 1;
		}
		if( attackCount == 1) {
			deployRoach();
		}else if( attackCount == 2) {
			deployCell(); 
		}else if( attackCount == 3) {
			deployProjectile();
		}
	}

	private void deployProjectile(){
		int countLimit = 5;
		StartCoroutine (deployProjectileWithDelay(countLimit));
	}

	private void deployCell(){
		// Picks index 0 or 1, so only the first two cellPosArray entries are used.
		int pos = Random.Range(0,2);
		Vector3  position = new Vector3( cellPosArray[pos].position.x, cellPosArray[pos].transform.position.y, transform.position.z);
		GameObject  bullet_1 = Instantiate( enemyCell , position , Quaternion.identity);
		bullet_1.name = "enemy";
	}

	private void deployRoach(){
		int pos = Random.Range(0,3);
		Vector3  position = new Vector3( roachPosArray[pos].position.x, roachPosArray[pos].transform.position.y, transform.position.z);
		GameObject  bullet_1 = Instantiate( enemyRoach , position , Quaternion.identity);
		bullet_1.name = "enemy";
		// Turns 0 or 1 into a facing of 1 or -1 for the roach's x scale.
		int temp = Random.Range(0,2);
		if( temp == 0 ){
			temp = 1;
		}else if( temp == 1 ){
			temp = -1;
		}
		bullet_1.transform.localScale = new Vector3( temp ,  transform.localScale.y , transform.localScale.z);
	}

	/// <summary>
	/// Trace with 5: spawn and count 4, wait 0.2 seconds, restart with 4, and so on until the spawn
	/// at count 1; five projectiles over about 0.8 seconds.
	/// </summary>
	private IEnumerator deployProjectileWithDelay(int count){
		if( count > 0 ){
			count -= 1;
			Vector3  position = new Vector3( transform.position.x, transform.position.y, transform.position.z);
			GameObject  projectile = Instantiate( enemyFirewall , position , Quaternion.identity);
			// Copies the head's scale, including its mirrored x, onto the projectile.
			projectile.transform.localScale = new Vector3( transform.localScale.x ,  transform.localScale.y , transform.localScale.z);
		};
		yield return new WaitForSeconds(0.2f);
		if( count > 0 ){
			StartCoroutine (deployProjectileWithDelay(count));
		}
	}

	private IEnumerator hideFromRight(){
		yield return new WaitForSeconds(3f);
		hideHimselfToRight = true;
	}

	private IEnumerator hideFromLeft(){
		yield return new WaitForSeconds(3f);
		hideHimselfToLeft = true;
	}

	void Update () {
		if( !dead ) {
			// deploy stays true after the first arrival, so the opening reveal and openMouth
			// happen once.
			if( !deploy ){
				if( revealHimself ){
					if( this.transform.position != idlePositionRight.position){
						this.transform.position = Vector3.MoveTowards ( this.transform.position, idlePositionRight.position, initSpeed * Time.deltaTime );
					}else{
						deploy = true;
						StartCoroutine( openMouth () );
					}
				}
			}
			// While the head waits at a hide point, SearchForPosition clears this flag before the
			// next frame.
			if( hideHimselfToRight ){
				if( this.transform.position != hideRight.position){
					this.transform.position = Vector3.MoveTowards ( this.transform.position, hideRight.position, initSpeed * Time.deltaTime );
				}else{
					StartCoroutine( SearchForPosition () );
				}
			}
			if( hideHimselfToLeft ){
				if( this.transform.position != hideLeft.position){
					this.transform.position = Vector3.MoveTowards ( this.transform.position, hideLeft.position, initSpeed * Time.deltaTime );
				}else{
					StartCoroutine( SearchForPosition () );
				}
			}
			if( revFromRight ){
				if( this.transform.position != idlePositionRight.position){
					this.transform.position = Vector3.MoveTowards ( this.transform.position, idlePositionRight.position, initSpeed * Time.deltaTime );
				}else{
					StartCoroutine( attackRight () );
				}
			}
			if( revFromLeft ){
				if( this.transform.position != idlePositionLeft.position){
					this.transform.position = Vector3.MoveTowards ( this.transform.position, idlePositionLeft.position, initSpeed * Time.deltaTime );
				}else{
					StartCoroutine( attackLeft () );
				}
			}
		}else{
			// Called on every frame while dead, holding the player through the explosion sequence.
			sceneRules.GetComponent<FinalBossBehavior>().holdPlayer();
			if( ammount > 0 ){
				if (Time.time > lastExplosionTime + explosionDelay) {
					lastExplosionTime = Time.time;
					ammount -=1;
					int randomPos = Random.Range(0,explosionArray.Length);
					Vector3  position = new Vector3( explosionArray[randomPos].transform.position.x, explosionArray[randomPos].transform.position.y);
					GameObject  bullet_1 = Instantiate( explosion , position , Quaternion.identity);
				}
			}else{
				// Reached on every frame after the explosions run out.
				GameObject.Find("Main Camera").GetComponent<GameSounds>().bossDefeated();
				Vector3  position = new Vector3( transform.position.x, transform.position.y, transform.position.z);
				GameObject  bullet_1 = Instantiate( explosion , position , Quaternion.identity);
				sceneRules.GetComponent<FinalBossBehavior>().hideBoss();
			}
		}
	}
}
