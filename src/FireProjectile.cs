/*
 * Spawns projectilePrefab at croschair when the shoot button is down, more than 0.4 seconds have
 * passed since the last shot and HeroAbilityes reports the knife unlocked. No SaveTerminal or
 * SwitchTerminal in the scene may report cantShoot.
 */
using UnityEngine;

public class FireProjectile : AbstractBehaviour
{
	public GameObject projectilePrefab;
	public Transform croschair;
	private Vector2 firePosition;
	private float timeElapsed;
	private float shootDelay = 0.4f;

	void Update()
	{
		
		bool isGunUnlock = GetComponent<HeroAbilityes>().knifeShoot;
		firePosition = new Vector2(croschair.position.x, croschair.position.y);

		if (projectilePrefab != null)
		{
			bool shootButtosState = inputState.GetButtonValue(inputButtons[0]);
			bool cantShoot = false;
			GameObject saveGame = GameObject.Find("SaveTerminal");
			if (saveGame) {
				cantShoot = saveGame.GetComponent<SaveGameBehavior>().cantShoot;
			}
			bool switchOn = false;
			GameObject switchTerminal = GameObject.Find("SwitchTerminal");
			if (switchTerminal) {
				switchOn = switchTerminal.GetComponent<switchBehavior>().cantShoot;
			}

			if (shootButtosState && timeElapsed > shootDelay && isGunUnlock && !cantShoot && !switchOn)
			{
				timeElapsed = 0.0f;
				CreateProjectile(firePosition);
				
			}
		}

		// Counts up every frame even while shooting is blocked, so the first allowed press fires
		// at once.
		timeElapsed += Time.deltaTime;
	}

	public void CreateProjectile(Vector2 pos)
	{
		GameObject upshootProjectile = Instantiate(projectilePrefab, pos, Quaternion.identity);
		
		float direction = transform.localScale.x;
		
		// A negative x scale means facing left, so the knife's speed is reversed and the scale is
		// copied to mirror it.
		if( direction < 0 ){
			upshootProjectile.GetComponent<KnifeBehaviour>().speed *=-1;
		}
		
		upshootProjectile.transform.localScale = transform.localScale;
		GetComponent<PlayerSounds>().soundDagger ();
	}

}
