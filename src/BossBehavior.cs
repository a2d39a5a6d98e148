/* 
	BossBehavior 

	Notes:
		The Boss hase HP, and takes damaged from the player and then activate explosions, in order to defeat it, and closes the level
	
*/
using UnityEngine;
using System.Collections;

public class BossBehavior : MonoBehaviour 
{
	/// <summary>
	/// Deactivated every frame while the boss is dying, and reactivated by unlockInput after each
	/// wait at the idle position.
	/// </summary>
	public GameObject input;
	
	public Transform idlePosition;
	public Transform attack_1;
	public Transform attack_2;
	public Transform resp_1;
	/// <summary>
	/// Current waypoint of the attack cycle; it is null while a timed wait runs, so Update matches
	/// no movement branch and no second coroutine is started.
	/// </summary>
	public Transform currentDest;
	public Transform sceneScript;
	public GameObject Explosion;
	public Transform[] explosionArray;
	public Transform KnifePos;
	
	/// <summary>
	/// Explosions spawned after death, one per explosionDelay; 12 at 0.5 seconds takes about 6
	/// seconds before the boss is removed.
	/// </summary>
	public int ammount = 12;
	
	public int speed = 100;
	
	public GameObject Player;
	public bool bossDefeat;
	private int lives = 8;
	protected float lastDamageTime;
	protected float cooldownDelay = 3f;
	public bool damageCooldown;
	protected float lastExplosionTime;
	protected float explosionDelay = 0.5f;
	
	private SpriteRenderer spriteRenderer;
	private Color start;
	
	void Awake()
	{
		spriteRenderer = GetComponent<SpriteRenderer>(); 
		
		// Original color is kept so the cooldown tint can change only the alpha and later restore
		// it.
		start = spriteRenderer.color; 
	}
	
	void Start () 
	{
	currentDest = idlePosition;
	}
	
	
	
	void OnTriggerEnter2D (Collider2D target)
	{
		if (target.gameObject.tag == "Weapon")
		{
			 // The explosion spawns where the weapon touched the boss, not at the boss's center.
			 Vector3  position2 = new Vector3( target.gameObject.transform.position.x, target.gameObject.transform.position.y);
			 GameObject  bullet_2 = Instantiate( Explosion , position2 , Quaternion.identity);
			 Destroy(target.gameObject);//destroy on hit
			 if (Player)
			 {
			 	Player.GetComponent<PlayerSounds>().soundDamage();
			 }
			 
			// Runs for every weapon hit, but decreaseLives ignores hits that land inside the
			// cooldown window.
			decreaseLives();
		}
	}
	
	public void decreaseLives()
	{
		// Example: a counted hit at 10 seconds sets lastDamageTime to 10; a hit at 12 is ignored,
		// and one at 13.1 counts.
		if (Time.time - lastDamageTime > cooldownDelay)
		{
			lives--;	//decrease one life
			lastDamageTime = Time.time;
			// Sets damageCooldown, which makes Update draw the sprite half transparent until
			// cooldownDelay has passed.
			toggleCooldown();
		}
	}
	
	public void toggleCooldown()
	{
		lastDamageTime = Time.time;
		damageCooldown = true;

	}
	
/// <summary>
/// Waits 3 seconds at the idle position, then re-enables input and starts the attack run toward
/// attack_1.
/// </summary>
private IEnumerator unlockInput(){
			yield return new WaitForSeconds(3);
			input.active = true;
			currentDest = attack_1;}
	
/// <summary>
/// Waits 3 seconds at resp_1, then sends the boss to attack_2.
/// </summary>
private IEnumerator counterAttack(){
			yield return new WaitForSeconds(3);
			currentDest = attack_2;}
	
	
	void Update () 
	{
	//while alive
	if (!Player)
	{
		// Looked up by name until found; the sprite only turns to face the player on frames after
		// it has been found.
		Player = GameObject.Find("Player");
	}
		else if(lives > 0)
	{
		if (Player.transform.position.x > transform.position.x)
			{
				// A negative x scale mirrors the sprite so it faces a player on its right.
				transform.localScale = new Vector3(-1,1,1);
			}
		else
			{
				transform.localScale = new Vector3(1,1,1);
			}
	}
	
		if(lives > 0)
	{

			// Go to zero
			if(currentDest == idlePosition )
			{
				// MoveTowards returns the target itself once it is within one step, so this
				// comparison ends each leg.
				if(this.transform.position != currentDest.position)
				{
					this.transform.position = Vector3.MoveTowards ( this.transform.position , currentDest.position , speed * Time.deltaTime);
				}
				else 
				// No destination while waiting, so each wait starts once.
				{StartCoroutine(unlockInput()); currentDest = null;}
			}
			
			// Go to pos1
			else if(currentDest == attack_1 )
			{
				if ( this.transform.position != currentDest.position)
				{
					this.transform.position = Vector3.MoveTowards ( this.transform.position , currentDest.position , (speed+50) * Time.deltaTime);
				}
				else 
				{currentDest = resp_1;}
			}
			
			// Go to pos2
			else if(currentDest == resp_1)
			{
				if(this.transform.position != currentDest.position)
				{
					this.transform.position = Vector3.MoveTowards ( this.transform.position ,  currentDest.position , speed * Time.deltaTime);
				}
					else {StartCoroutine(counterAttack()); currentDest = null;}
			}
			
			// Reset
			else if(currentDest == attack_2)
			{
				if(this.transform.position != currentDest.position)
				{
					this.transform.position = Vector3.MoveTowards ( this.transform.position ,  currentDest.position , (speed+50) * Time.deltaTime);
				}
					else {currentDest = idlePosition;}
			}
		//if DEAD
		}
		else if(lives <= 0 )
		
		{
		input.active = false;
			if (ammount > 0) {
				if (Time.time > lastExplosionTime + explosionDelay) {
					lastExplosionTime = Time.time;
					ammount -=1;
					// Integer Random.Range excludes its upper bound, so every index of
					// explosionArray can be picked.
					int randomPos = Random.Range(0,explosionArray.Length);
					Vector3  explosionPosition = new Vector3( explosionArray[randomPos].transform.position.x, explosionArray[randomPos].transform.position.y);
					GameObject  bullet_1 = Instantiate( Explosion , explosionPosition , Quaternion.identity);
					if (Player) {
						Player.GetComponent<PlayerSounds>().soundDamage();
					}
				}
				
			}
			else
			{
				
				if (Player)
				{
					Player.GetComponent<PlayerSounds>().soundDeath();
				}
				// Destroy takes effect at the end of the frame, so the fade setup below still
				// runs.
				Destroy(this.gameObject);
				bossDefeat = true;
				GameObject fadeScript = GameObject.Find("FadeCanvas");
				if (fadeScript && bossDefeat)
				{
					// The fade object is sent to the credits scene before starting its fade.
					fadeScript.GetComponent<Fading>().nextLevelName = "Scene_credits";
					fadeScript.GetComponent<Fading>().FadeIn();
				}
			}

		}
		
		if (damageCooldown)
		{
			spriteRenderer.material.color = new Color (start.r, start.g, start.b, 0.5f );
		}
		else
		{
			spriteRenderer.material.color = new Color(start.r, start.g, start.b, 1f );
		}
		
		// The cooldown flag clears once cooldownDelay seconds have passed since the last counted
		// hit.
		if (Time.time > lastDamageTime + cooldownDelay)
		{
			damageCooldown = false;
		}
	}
}
