/*
 * Plays the player's sound effects on two AudioSources. audio, taken from this object, carries the
 * footsteps, sign, reveal, ability, dagger and death clips, while audio2 carries thud, damage,
 * powerup and call. Every method reads fxActive from HeroVariables at the moment of the call and
 * stays silent when it is false. Having two sources lets a damage sound, for example, play over a
 * footstep instead of replacing it.
 */
using UnityEngine;

public class PlayerSounds : MonoBehaviour {

	public GameObject variables;
	new public AudioSource audio;
	/// <summary>
	/// Start does not assign this source, so it has to be set on the component in the scene.
	/// </summary>
	public AudioSource audio2;
	public AudioClip thud, sign,reveal,ability, dagger, damage, death,powerup,call;
	public AudioClip footLeft, footRight;
	
	// Use this for initialization
	void Start () {
		audio = GetComponent<AudioSource>();
		variables = GameObject.Find("HeroVariables");
	}
	public void soundFootLeft()
	{
		var fxActive = variables.GetComponent<HeroVariables>().fxActive;
		if (fxActive)
		{
			audio.clip = footLeft;
			// Setting the clip and calling Play restarts this source, so a new footstep cuts off
			// any sign, reveal or ability sound still playing on it.
			audio.Play();
		}
	}
	public void soundFootRight()
	{
		var fxActive = variables.GetComponent<HeroVariables>().fxActive;
		if (fxActive)
		{
			audio.clip = footRight;
			audio.Play();
		}
	}
	public void soundThud()
	{
		var fxActive = variables.GetComponent<HeroVariables>().fxActive;
		if (fxActive)
		{
			audio2.clip = thud;
			audio2.Play();
		}
	}
	public void soundSign()
	{
		var fxActive = variables.GetComponent<HeroVariables>().fxActive;
		if (fxActive) 
		{
		audio.clip = sign;
		audio.Play();
		}
	}
	public void soundReveal()
	{
		var fxActive = variables.GetComponent<HeroVariables>().fxActive;
		if (fxActive) 
		{
		audio.clip = reveal;
		audio.Play();
		}
	}
	public void soundAbility()
	{
		var fxActive = variables.GetComponent<HeroVariables>().fxActive;
		if (fxActive) 
		{
		audio.clip = ability;
		audio.Play();
		}
	}
	public void soundDagger()
	{
		var fxActive = variables.GetComponent<HeroVariables>().fxActive;
		if (fxActive) 
		{
		audio.clip = dagger;
		audio.Play();
		}
	}
	public void soundDamage()
	{
		var fxActive = variables.GetComponent<HeroVariables>().fxActive;
		if (fxActive) 
		{
		audio2.clip = damage;
		audio2.Play();
		}
	}
	public void soundDeath()
	{
		var fxActive = variables.GetComponent<HeroVariables>().fxActive;
		if (fxActive) 
		{
		audio.clip = death;
		audio.Play();
		}
	}
	
	public void soundPowerup()
	{
		var fxActive = variables.GetComponent<HeroVariables>().fxActive;
		if (fxActive) 
		{
		audio2.clip = powerup;
		audio2.Play();
		}
	}
	public void soundMessage()
	{
		var fxActive = variables.GetComponent<HeroVariables>().fxActive;
		if (fxActive) 
		{
		audio2.clip = call;
		audio2.Play();
		}
	}
}
