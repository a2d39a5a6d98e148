/*
 * Drives a readable sign: while the player is inside the trigger an arrow prompt shows, and Up or
 * touchSigh opens the sign and plays the sign sound. The sign closes as soon as the player leaves,
 * or once timeElapsed passes hideDelay.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SignScript : MonoBehaviour
{
	public bool towardSign;
	public GameObject Arrow;
	public GameObject Sign;
	private float timeElapsed = 0;
	public float hideDelay = 4F;
	void OnTriggerEnter2D(Collider2D target)
	{
		if (target.gameObject.tag == "Player")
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

	/// <summary>
	/// This is the mobile counterpart of the Up key path in Update.
	/// </summary>
	public void touchSigh()
	{
		if (towardSign)
		{
			Sign.SetActive(true);
			timeElapsed = 0;
			GameObject player = GameObject.Find("Player");
			if (player)
			{
				var sounds = player.GetComponent<PlayerSounds>();
				sounds.soundSign();
			}
		}
	}
	void Update()
	{
		if (Input.GetKeyDown(KeyCode.UpArrow) && towardSign)
		{
			Sign.SetActive(true);
			timeElapsed = 0;
			GameObject player = GameObject.Find("Player");
			if (player)
			{
				var sounds = player.GetComponent<PlayerSounds>();
				sounds.soundSign();
			}
		}
		if (!towardSign)
		{
			Sign.SetActive(false);
		}
		// timeElapsed restarts at 0 on each opening and grows by the frame time, so with hideDelay
		// at 4 the sign closes just over 4 seconds later.
		if (Sign.activeSelf && timeElapsed > hideDelay)
		{
			Sign.SetActive(false);
		}
		timeElapsed += Time.deltaTime;
	}


}
