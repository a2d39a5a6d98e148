/*
 * Runs the same chest-and-sign pattern for the wall slide ability. Each frame it copies
 * HeroVariables.wallSlide into chestOpen and shows the chest only while that flag is false. Up
 * inside the trigger calls wallSlideFound, plays the ability sound and opens the sign for
 * hideDelay seconds.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FoundWallSlide : MonoBehaviour
{

	public GameObject chest;
	public GameObject heroVariables;
	public bool chestOpen;
	public bool towardSign;
	public GameObject Arrow;
	public GameObject Sign;
	private float timeElapsed = 0;
	public float hideDelay = 4F;
	void OnTriggerEnter2D(Collider2D target)
	{
		// The prompt is offered only while the chest is closed, and exit always clears it.
		if (target.gameObject.tag == "Player" && !chestOpen)
		{
			towardSign = true;
			Arrow.SetActive(true);
		}
	}
	void OnTriggerExit2D(Collider2D target)
	{
		if (target.gameObject.tag == "Player")
		{
			towardSign = false;
			Arrow.SetActive(false);
		}
	}
	void Update()
	{
		if (!heroVariables)
		{
			heroVariables = GameObject.Find("HeroVariables");
		}
		else
		{
			HeroVariables variables = heroVariables.GetComponent<HeroVariables>();
			chestOpen = variables.wallSlide;
		}
		if (chestOpen)
		{
			chest.SetActive(false);
		}
		else
		{
			chest.SetActive(true);
		}

		if (Input.GetKeyDown(KeyCode.UpArrow))
		{
			if (heroVariables && towardSign)
			{
				var variables = heroVariables.GetComponent<HeroVariables>();
				variables.wallSlideFound();
				GameObject player = GameObject.Find("Player");
				if (player)
				{
					var sounds = player.GetComponent<PlayerSounds>();
					sounds.soundAbility();
				}
			}
			if (towardSign && !chestOpen)
			{
				timeElapsed = 0F;
				Sign.SetActive(true);
			}
		}
		if (!towardSign)
		{
			Sign.SetActive(false);
		}
		// timeElapsed is reset on each opening press and grows by the frame time, so with the
		// default of 4 the sign closes a little over 4 seconds after the last press.
		if (Sign.activeSelf && timeElapsed > hideDelay)
		{
			Sign.SetActive(false);
		}
		timeElapsed += Time.deltaTime;
	}
}
