/*
 * Keeps the player's progress, lives, play time and audio in one object that survives scene loads,
 * and mirrors progress to PlayerPrefs as 0/1 integers. StartNewGame writes zeros to the stored
 * keys and clears the fields. ContinueGame reads the keys back into the fields and rebuilds the
 * life count, while savePosition and the secret and trigger methods write them out. Both start-up
 * methods restart the minute-counting coroutine. Each frame, Update picks and fades background
 * music by the scene name on the LevelDetails object, and pickup and damage methods play effects
 * through a second AudioSource.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HeroVariables : MonoBehaviour
{
	/// <summary>
	/// Current hit count; decreaseLives takes one per accepted hit and the player explodes at 0 or
	/// below.
	/// </summary>
	public int lives = 1;
	/// <summary>
	/// Starts at 1 and grows by one per extra life; restoreLives and every extra-life pickup refill
	/// lives up to it.
	/// </summary>
	public int max_lives = 1;
	public bool run;
	public bool gameMap;
	public bool gameMapTwo;
	public bool gameMapThree;
	public bool gameMapFour;
	public bool knifeShoot;
	public bool doubleJump;
	public bool wallSlide;

	/// <summary>
	/// Each of these adds one to max_lives when picked up, and again when ContinueGame reads it
	/// back from PlayerPrefs.
	/// </summary>
	public bool firstExtraLive;
	public bool secondExtraLive;
	public bool thirdExtraLive;

	/// <summary>
	/// Raised only from the stored "savedGame" key by ContinueGame or restoreSavedGameFlag;
	/// savePosition writes the key but leaves this field alone.
	/// </summary>
	public bool savedGame;

	/// <summary>
	/// Starts at 0, so decreaseLives ignores hits until Time.time passes damageDelay, which is
	/// about the first second of play.
	/// </summary>
	protected float lastDamageTime;
	protected float damageDelay = 1.0f;
	public GameObject player;
	public GameObject explosion;
	public GameObject restart;
	/// <summary>
	/// Play time advanced once a minute by gameTimer and written to PlayerPrefs on each tick.
	/// </summary>
	public int hours;
	public int minutes;

	public bool cutscene01;
	public bool cutscene02;
	public bool cutscene03;
	public bool cutscene04;
	public bool cutscene05;
	public bool cutscene06;
	public bool cutscene07;
	public bool cutscene08;
	public bool cutscene09;
	public bool cutscene10;
	public bool cutscene11;
	public bool cutscene12;
	public bool cutscene13;
	public bool cutscene14;
	public bool cutscene_fin;

	public bool door01;
	public bool door02;
	public bool oceanView;

	public bool firstBossDefeated;
	public bool secondBossDefeated;
	public bool thirdBossDefeated;

	public bool first_secret_found;
	public bool second_secret_found;
	public bool third_secret_found;
	public bool fourth_secret_found;
	public bool fifth_secret_found;
	public bool sixth_secret_found;
	public bool seventh_secret_found;
	public bool eighth_secret_found;

	public bool first_trigger_active;

	//sound

	public bool soundActive = true;
	/// <summary>
	/// Gates every one-shot effect method below; soundActive gates Update's music choice, and while
	/// it is false Update only fades the music down.
	/// </summary>
	public bool fxActive = true;
	/// <summary>
	/// One source shared by all effects, so starting a new effect replaces any effect still playing
	/// on it.
	/// </summary>
	public AudioSource audio;
	public AudioClip save;
	public AudioClip deploy;
	public AudioClip damage;
	public AudioClip death;
	public AudioClip jump;
	public AudioClip powerup;
	public AudioClip zombie;
	public AudioClip frog;
	public AudioClip roach;
	public AudioClip close;

	/// <summary>
	/// Kept apart from the effects source so pickups and damage sounds never interrupt the music
	/// track.
	/// </summary>
	public AudioSource backgroundMusic;
	public AudioClip bgMain;
	public AudioClip bgIntro;
	public AudioClip bgChurch;
	public AudioClip bgHell;
	public AudioClip bossBattle01;
	public AudioClip bg01;
	public AudioClip bg02;
	public AudioClip bg03;
	public AudioClip bg04;
	/// <summary>
	/// Each boss flag lets its battle method start the boss clip once; ContinueGame clears them so
	/// the clip can start again.
	/// </summary>
	public bool bossDroidTheme;
	public bool bossBeeTheme;
	public bool bossMutantTheme;
	/// <summary>
	/// Set by the playBG methods; while true, Update takes its clip-swap-and-fade branch instead of
	/// the direct-start branch.
	/// </summary>
	public bool bgPlaying;


	/// <summary>
	/// Music starts before any scene logic runs, and bgPlaying is raised here, so Update goes
	/// straight to its fade branch.
	/// </summary>
	void Awake()
	{
		DontDestroyOnLoad(this);
		playBGMain();
	}

	public void StartNewGame() {

		Debug.Log("Data cleared");
		// These counters are zeroed here but not read anywhere in this class.
		PlayerPrefs.SetInt("deathCount", 0);
		PlayerPrefs.SetInt("killCount", 0);

		// Cached by name; Update looks it up again whenever the reference has been lost.
		player = GameObject.Find("Player");
		PlayerPrefs.SetInt("roomID", 0);

		PlayerPrefs.SetInt("foundMap", 0);
		PlayerPrefs.SetInt("foundMapTwo", 0);
		PlayerPrefs.SetInt("foundMapThree", 0);
		PlayerPrefs.SetInt("foundMapFour", 0);
		PlayerPrefs.SetInt("foundKnife", 0);
		PlayerPrefs.SetInt("knifeShoot", 0);
		PlayerPrefs.SetString("scene", string.Empty);
		PlayerPrefs.SetInt("savedGame", 0);
		PlayerPrefs.SetInt("doubleJump", 0);
		PlayerPrefs.SetInt("wallSlide", 0);

		PlayerPrefs.SetInt("firstExtraLive", 0);
		PlayerPrefs.SetInt("secondExtraLive", 0);
		PlayerPrefs.SetInt("thirdExtraLive", 0);

		PlayerPrefs.SetInt("cutscene01", 0);
		PlayerPrefs.SetInt("cutscene02", 0);
		PlayerPrefs.SetInt("cutscene03", 0);
		PlayerPrefs.SetInt("cutscene04", 0);
		PlayerPrefs.SetInt("cutscene05", 0);
		PlayerPrefs.SetInt("cutscene06", 0);
		PlayerPrefs.SetInt("cutscene07", 0);
		PlayerPrefs.SetInt("cutscene08", 0);
		PlayerPrefs.SetInt("cutscene09", 0);
		PlayerPrefs.SetInt("cutscene10", 0);
		PlayerPrefs.SetInt("cutscene11", 0);
		PlayerPrefs.SetInt("cutscene12", 0);
		PlayerPrefs.SetInt("cutscene13", 0);
		PlayerPrefs.SetInt("cutscene14", 0);

		PlayerPrefs.SetInt("door01", 0);
		PlayerPrefs.SetInt("door02", 0);
		PlayerPrefs.SetInt("oceanView", 0);

		PlayerPrefs.SetInt("firstBoss", 0);
		PlayerPrefs.SetInt("secondBoss", 0);

		PlayerPrefs.SetInt("first_secret_found", 0);
		PlayerPrefs.SetInt("second_secret_found", 0);
		PlayerPrefs.SetInt("third_secret_found", 0);
		PlayerPrefs.SetInt("fourth_secret_found", 0);
		PlayerPrefs.SetInt("fifth_secret_found", 0);
		PlayerPrefs.SetInt("sixth_secret_found", 0);
		PlayerPrefs.SetInt("seventh_secret_found", 0);
		PlayerPrefs.SetInt("eighth_secret_found", 0);

		PlayerPrefs.SetInt("first_trigger_active", 0);

		// Fields are cleared in memory as well as in storage, because this object outlives scene
		// loads and would otherwise carry the last run's abilities.
		run = false;
		gameMap = false;
		gameMapTwo = false;
		gameMapThree = false;
		gameMapFour = false;
		knifeShoot = false;
		doubleJump = false;
		wallSlide = false;
		savedGame = false;

		firstExtraLive = false;
		secondExtraLive = false;
		thirdExtraLive = false;
		lives = 1;
		max_lives = 1;

		cutscene01 = false;
		cutscene02 = false;
		cutscene03 = false;
		cutscene04 = false;
		cutscene05 = false;
		cutscene06 = false;
		cutscene07 = false;
		cutscene08 = false;
		cutscene09 = false;
		cutscene10 = false;
		cutscene11 = false;
		cutscene12 = false;
		cutscene13 = false;
		cutscene14 = false;

		door01 = false;
		door02 = false;
		oceanView = false;

		firstBossDefeated = false;
		secondBossDefeated = false;
		thirdBossDefeated = false;

		first_secret_found = false;
		second_secret_found = false;
		third_secret_found = false;
		fourth_secret_found = false;
		fifth_secret_found = false;
		sixth_secret_found = false;
		seventh_secret_found = false;
		eighth_secret_found = false;

		first_trigger_active = false;

		PlayerPrefs.SetInt("roomID", 0);
		hours = 0;
		minutes = 0;
		PlayerPrefs.SetInt("hours", 0);
		PlayerPrefs.SetInt("minutes", 0);
		// Without this stop, every new game would add another timer chain, and two chains would
		// count two minutes per real minute.
		StopAllCoroutines();
		StartCoroutine(gameTimer());
	}

	/// <summary>
	/// Rebuilds in-memory progress from PlayerPrefs; fields that are cleared first end up true only
	/// when their stored key is exactly 1.
	/// </summary>
	public void ContinueGame() {

		run = false;
		gameMap = false;
		knifeShoot = false;
		doubleJump = false;
		wallSlide = false;
		gameMapTwo = false;
		gameMapThree = false;
		gameMapFour = false;

		firstExtraLive = false;
		secondExtraLive = false;
		thirdExtraLive = false;
		// Lives drop back to the base before the extra-life checks, so addLives counts up from 1.
		// For example, two stored extra lives give max_lives 3 and lives 3.
		lives = 1;
		max_lives = 1;

		door01 = false;
		door02 = false;
		oceanView = false;

		firstBossDefeated = false;
		secondBossDefeated = false;

		bossDroidTheme = false;
		bossBeeTheme = false;
		bossMutantTheme = false;


		// The room id is always reset on continue, not restored.
		PlayerPrefs.SetInt("roomID", 0);

		int foundMap = PlayerPrefs.GetInt("foundMap");
		if (foundMap == 1) { gameMap = true; }

		int foundMapTwo = PlayerPrefs.GetInt("foundMapTwo");
		if (foundMapTwo == 1) { gameMapTwo = true; }

		int foundMapThree = PlayerPrefs.GetInt("foundMapThree");
		if (foundMapThree == 1) { gameMapThree = true; }

		int foundMapFour = PlayerPrefs.GetInt("foundMapFour");
		if (foundMapFour == 1) { gameMapFour = true; }

		int sg = PlayerPrefs.GetInt("savedGame");
		if (sg == 1) { savedGame = true; }

		int foundKnife = PlayerPrefs.GetInt("foundKnife");
		if (foundKnife == 1) { knifeShoot = true; }

		int dj = PlayerPrefs.GetInt("doubleJump");
		if (dj == 1) { doubleJump = true; }

		int ws = PlayerPrefs.GetInt("wallSlide");
		if (ws == 1) { wallSlide = true; }

		int firstEL = PlayerPrefs.GetInt("firstExtraLive");
		if (firstEL == 1) { firstExtraLive = true; addLives(); }

		int secondEL = PlayerPrefs.GetInt("secondExtraLive");
		if (secondEL == 1) { secondExtraLive = true; addLives(); }

		int thirdEL = PlayerPrefs.GetInt("thirdExtraLive");
		if (thirdEL == 1) { thirdExtraLive = true; addLives(); }

		// The cutscene, secret and trigger fields are not cleared above, so a stored 0 leaves
		// whatever value the field already holds.
		int c1 = PlayerPrefs.GetInt("cutscene01");
		if (c1 == 1) { cutscene01 = true; }

		int c2 = PlayerPrefs.GetInt("cutscene02");
		if (c2 == 1) { cutscene02 = true; }

		int c3 = PlayerPrefs.GetInt("cutscene03");
		if (c3 == 1) { cutscene03 = true; }

		int c4 = PlayerPrefs.GetInt("cutscene04");
		if (c4 == 1) { cutscene04 = true; }

		int c5 = PlayerPrefs.GetInt("cutscene05");
		if (c5 == 1) { cutscene05 = true; }

		int c6 = PlayerPrefs.GetInt("cutscene06");
		if (c6 == 1) { cutscene06 = true; }

		int c7 = PlayerPrefs.GetInt("cutscene07");
		if (c7 == 1) { cutscene07 = true; }

		int c8 = PlayerPrefs.GetInt("cutscene08");
		if (c8 == 1) { cutscene08 = true; }

		int c9 = PlayerPrefs.GetInt("cutscene09");
		if (c9 == 1) { cutscene09 = true; }

		int c10 = PlayerPrefs.GetInt("cutscene10");
		if (c10 == 1) { cutscene10 = true; }

		int c11 = PlayerPrefs.GetInt("cutscene11");
		if (c11 == 1) { cutscene11 = true; }

		int c12 = PlayerPrefs.GetInt("cutscene12");
		if (c12 == 1) { cutscene12 = true; }

		int c13 = PlayerPrefs.GetInt("cutscene13");
		if (c13 == 1) { cutscene13 = true; }

		int c14 = PlayerPrefs.GetInt("cutscene14");
		if (c14 == 1) { cutscene14 = true; }

		int d1 = PlayerPrefs.GetInt("door01");
		if (d1 == 1) { door01 = true; }

		int d2 = PlayerPrefs.GetInt("door02");
		if (d2 == 1) { door02 = true; }

		int ov = PlayerPrefs.GetInt("oceanView");
		if (ov == 1) { oceanView = true; }

		int fb = PlayerPrefs.GetInt("firstBoss");
		if (fb == 1) { firstBossDefeated = true; }

		int sb = PlayerPrefs.GetInt("secondBoss");
		if (sb == 1) { secondBossDefeated = true; }

		int secretOne = PlayerPrefs.GetInt("first_secret_found");
		if (secretOne == 1) { first_secret_found = true; }

		int secretTwo = PlayerPrefs.GetInt("second_secret_found");
		if (secretTwo == 1) { second_secret_found = true; }

		int secretThree = PlayerPrefs.GetInt("third_secret_found");
		if (secretThree == 1) { third_secret_found = true; }

		int secretFour = PlayerPrefs.GetInt("fourth_secret_found");
		if (secretFour == 1) { fourth_secret_found = true; }

		int secretFive = PlayerPrefs.GetInt("fifth_secret_found");
		if (secretFive == 1) { fifth_secret_found = true; }

		int secretSix = PlayerPrefs.GetInt("sixth_secret_found");
		if (secretSix == 1) { sixth_secret_found = true; }

		int secretSeven = PlayerPrefs.GetInt("seventh_secret_found");
		if (secretSeven == 1) { seventh_secret_found = true; }

		int secretEight = PlayerPrefs.GetInt("eighth_secret_found");
		if (secretEight == 1) { eighth_secret_found = true; }

		int ft = PlayerPrefs.GetInt("first_trigger_active");
		if (ft == 1) { first_trigger_active = true; }

		// Loaded before the timer restarts, so counting resumes from the saved total.
		hours = PlayerPrefs.GetInt("hours");
		minutes = PlayerPrefs.GetInt("minutes");

		StopAllCoroutines();
		StartCoroutine(gameTimer());
	}

	/// <summary>
	/// Runs once per minute of real time and then starts a fresh copy of itself. StartNewGame and
	/// ContinueGame stop the running chain before they start one, so one chain stays alive. The
	/// scene name is read before the wait, so the minute is judged by the scene that was active
	/// when it began.
	/// </summary>
	IEnumerator gameTimer(){

		GameObject sceneObject = GameObject.Find("LevelDetails");
		string scene = sceneObject.GetComponent<LevelDetails>().currentSceneName;

		// WaitForSeconds runs on scaled time, so a time scale of 0 holds the minute back.
		yield return new WaitForSeconds(60);

		if (
			scene != "scene_credits" || 
			scene != "scene_credits_1" ||
			scene != "scene_enter" ||
			scene != "scene_enter_double" ||
			scene != "scene_ending_1" ||
			scene == "scene_cutscene_1" ||
			scene == "scene_cutscene_2" ||
			scene == "scene_cutscene_3" ||
			scene == "scene_cutscene_4"
		   ) {
			// Minutes roll over at 60. For example, 1 h 59 m becomes 2 h 0 m on the next tick.
			if (minutes < 59) {
				minutes++;	
			} else {
				minutes = 0;
				hours++;
			}
			// Written every tick, so ContinueGame can resume the total even without a savePosition
			// call.
			PlayerPrefs.SetInt("minutes", minutes);
			PlayerPrefs.SetInt("hours", hours);
		}

		// Each tick starts a fresh coroutine rather than looping, which is why StopAllCoroutines
		// is needed to end the chain.
		StartCoroutine(gameTimer());
	}

	// Update is called once per frame
	void Update()
	{
		// A destroyed Player compares as false after a scene change, so the reference is found
		// again by name.
		if (!player) {
			player = GameObject.Find("Player");
		}

		// Looked up each frame because each scene supplies its own LevelDetails; music handling is
		// skipped on frames where it or the player is missing.
		GameObject levelDetails = GameObject.Find("LevelDetails");

		if (!soundActive) {
			bgFadeOut();
		}

		if (levelDetails && player && soundActive) {

			string scene = levelDetails.GetComponent<LevelDetails>().currentSceneName;

			// Used when no track is flagged as playing: the playBG methods start a clip at full
			// volume at once, and the listed fade-out scenes only lower the volume.
			if (!bgPlaying) {

				if (scene == "scene_enter_double" || scene == "scene_enter") {
					playBGMain();
				} else if (scene == "scene_intro_1") {
					playBGintro();
				} else if (scene == "scene_cutscene_1") {
					playBGintro();
				} else if (scene == "scene_1") {
					bgFadeOut();
				} else if (scene == "scene_5") {
					playBGintro();
				} else if (scene == "scene_25") {
					bgFadeOut();
				} else if (scene == "scene_27") {
					bgFadeOut();
				} else if (scene == "scene_28") {
					playBGMain();
				} else if (scene == "scene_41") {
					bgFadeOut();
				} else if (scene == "scene_50") {
					bgFadeOut();
				} else if (scene == "scene_62") {
					bgFadeOut();
				} 


			} else {

				// Each scene branch swaps the clip only when it differs, so running it every frame
				// does not restart the track. It then calls bgFadeIn once per frame, which raises
				// the volume gradually.
				if (scene == "scene_enter_double" || scene == "scene_enter" || scene == "scene_ending_1") {
					if (backgroundMusic.clip != bgMain) {
						backgroundMusic.Stop();
						backgroundMusic.clip = bgMain;
						backgroundMusic.Play();
					}
					bgFadeIn();
				} else if (scene == "scene_intro_1") {
					if (backgroundMusic.clip != bgIntro) {
						backgroundMusic.Stop();
						backgroundMusic.clip = bgIntro;
						backgroundMusic.Play();
					}
					bgFadeIn();
				} else if (scene == "scene_cutscene_1" || scene == "scene_cutscene_2" || scene == "scene_cutscene_3") {
					if (backgroundMusic.clip != bgIntro) {
						backgroundMusic.Stop();
						backgroundMusic.clip = bgIntro;
						backgroundMusic.Play();
					}
					bgFadeIn();
				} else if (scene == "scene_trigger_1") {
					if (backgroundMusic.clip != bgChurch) {
						backgroundMusic.Stop();
						backgroundMusic.clip = bgChurch;
						backgroundMusic.Play();
					}
					bgFadeIn();
				} else if (scene == "scene_boss_spider" || scene == "scene_boss_frog" || scene == "scene_boss_final") {
					if (backgroundMusic.clip != bossBattle01) {
						backgroundMusic.Stop();
						backgroundMusic.clip = bossBattle01;
						backgroundMusic.Play();
					}
					bgFadeIn();
				} else if (scene == "scene_1") {
					bgFadeOut();
				} else if (scene == "scene_5") {
					if (backgroundMusic.clip != bgIntro) {
						backgroundMusic.Stop();
						backgroundMusic.clip = bgIntro;
						backgroundMusic.Play();
					}
					bgFadeIn();
				} else if (scene == "scene_7") {
					bgFadeOut();
				} else if (scene == "scene_9") {
					if (backgroundMusic.clip != bgChurch) {
						backgroundMusic.Stop();
						backgroundMusic.clip = bgChurch;
						backgroundMusic.Play();
					}
					bgFadeIn();
				} else if (scene == "scene_10") {
					// Here one fade-out step runs just before the swap, and only on the frame the
					// clip changes, so the new clip starts at nearly the old volume.
					if (backgroundMusic.clip != bgChurch) {
						bgFadeOut();
						backgroundMusic.Stop();
						backgroundMusic.clip = bgChurch;
						backgroundMusic.Play();

					}
					bgFadeIn();
				} else if (scene == "scene_13") {
					bgFadeOut();
				} else if (scene == "scene_16") {
					bgFadeOut();
				} else if (scene == "scene_17") {
					bgFadeOut();
				} else if (scene == "scene_20") {
					if (backgroundMusic.clip != bgChurch) {
						backgroundMusic.Stop();
						backgroundMusic.clip = bgChurch;
						backgroundMusic.Play();
					}
					bgFadeIn();
				} else if (scene == "scene_25") {
					bgFadeOut();
				} else if (scene == "scene_27") {
					bgFadeOut();
				} else if (scene == "scene_28") {
					if (backgroundMusic.clip != bgChurch) {
						backgroundMusic.Stop();
						backgroundMusic.clip = bgChurch;
						backgroundMusic.Play();
					}
					bgFadeIn();
				} else if (scene == "scene_36") {
					bgFadeOut();
				} else if (scene == "scene_38") {
					bgFadeOut();
				} else if (scene == "scene_41") {
					bgFadeOut();
				} else if (scene == "scene_42") {
					if (backgroundMusic.clip != bgMain) {
						backgroundMusic.Stop();
						backgroundMusic.clip = bgMain;
						backgroundMusic.Play();
					}
					bgFadeIn();
				} else if (scene == "scene_45") {
					if (backgroundMusic.clip != bgChurch) {
						backgroundMusic.Stop();
						backgroundMusic.clip = bgChurch;
						backgroundMusic.Play();
					}
					bgFadeIn();
				} else if (scene == "scene_48") {
					if (backgroundMusic.clip != bgChurch) {
						backgroundMusic.Stop();
						backgroundMusic.clip = bgChurch;
						backgroundMusic.Play();
					}
					bgFadeIn();
				} else if (scene == "scene_50") {
					bgFadeOut();
				} else if (scene == "scene_51") {
					if (backgroundMusic.clip != bgChurch) {
						backgroundMusic.Stop();
						backgroundMusic.clip = bgChurch;
						backgroundMusic.Play();
					}
					bgFadeIn();
				} else if (scene == "scene_53") {
					if (backgroundMusic.clip != bgChurch) {
						backgroundMusic.Stop();
						backgroundMusic.clip = bgChurch;
						backgroundMusic.Play();
					}
					bgFadeIn();
				} else if (scene == "scene_54") {
					bgFadeOut();
				} else if (scene == "scene_58") {
					if (backgroundMusic.clip != bgChurch) {
						backgroundMusic.Stop();
						backgroundMusic.clip = bgChurch;
						backgroundMusic.Play();
					}
					bgFadeIn();
				} else if (scene == "scene_62") {
					bgFadeOut();
				} else if (scene == "scene_64") {
					bgFadeOut();
				} else if (scene == "scene_72") {
					if (backgroundMusic.clip != bgChurch) {
						backgroundMusic.Stop();
						backgroundMusic.clip = bgChurch;
						backgroundMusic.Play();
					}
					bgFadeIn();
				} else if (scene == "scene_76") {
					bgFadeOut();
				} else if (scene == "scene_77") {
					if (backgroundMusic.clip != bgMain) {
						backgroundMusic.Stop();
						backgroundMusic.clip = bgMain;
						backgroundMusic.Play();
					}
					bgFadeIn();
				} 
			}
		}
	}

	/// <summary>
	/// Hits closer together than damageDelay are ignored. With lastDamageTime 5.0, a hit at 5.6 is
	/// dropped and a hit at 6.1 is taken and becomes the new lastDamageTime.
	/// </summary>
	public void decreaseLives() {

		if (Time.time - lastDamageTime > damageDelay)
		{
			this.lives -= 1;
			lastDamageTime = Time.time;
			// Every accepted hit runs the player's cooldown toggle, spawns an explosion at its
			// position and plays its damage sound, even when the hit is not fatal.
			player.GetComponent<PlayerExplode>().toggleCooldown();
			GameObject newExplosion = Instantiate(explosion, new Vector2(player.transform.position.x, player.transform.position.y), Quaternion.identity);
			player.GetComponent<PlayerSounds>().soundDamage();
			// Death path: the player explodes, the death effect plays and the music is cut to
			// silence at once, not faded.
			if (lives <= 0 && player)
			{
				player.GetComponent<PlayerExplode>().OnExplode();
				restart = GameObject.Find("RestartGUI");
				soundDeath();
				backgroundMusic.volume = 0f;
				// The restart buttons show only if an object named RestartGUI exists in the
				// current scene.
				if (restart) {
					restart.GetComponent<RestartGame>().showButtons();
				}
			}
		}
	}

	/// <summary>
	/// Only stored; nothing in this class reads "roomID" back.
	/// </summary>
	public void setRoomID (int number) {
		Debug.Log("calling function/ Giving number = " + number);
		PlayerPrefs.SetInt("roomID", number);
	}

	/// <summary>
	/// Writes only 1s for flags that are true in memory, so a flag that is false never clears an
	/// earlier stored 1. Secrets and the trigger are not written here because their methods store
	/// them the moment they are found.
	/// </summary>
	public void savePosition (string scene) {

		Debug.Log("calling function/ Save Game position at scene: " + scene);
		PlayerPrefs.SetString("scene", scene);
		PlayerPrefs.SetInt("savedGame", 1);

		if (gameMap) { PlayerPrefs.SetInt("foundMap", 1); }
		if (gameMapTwo) { PlayerPrefs.SetInt("foundMapTwo", 1); }
		if (gameMapThree) { PlayerPrefs.SetInt("foundMapThree", 1); }
		if (gameMapFour) { PlayerPrefs.SetInt("foundMapFour", 1); }

		if (knifeShoot) { PlayerPrefs.SetInt("foundKnife", 1); }
		if (doubleJump) { PlayerPrefs.SetInt("doubleJump", 1); }
		if (wallSlide) { PlayerPrefs.SetInt("wallSlide", 1); }

		if (firstExtraLive) { PlayerPrefs.SetInt("firstExtraLive", 1); }
		if (secondExtraLive) { PlayerPrefs.SetInt("secondExtraLive", 1); }
		if (thirdExtraLive) { PlayerPrefs.SetInt("thirdExtraLive", 1); }

		if (cutscene01) { PlayerPrefs.SetInt("cutscene01", 1); }
		if (cutscene02) { PlayerPrefs.SetInt("cutscene02", 1); }
		if (cutscene03) { PlayerPrefs.SetInt("cutscene03", 1); }
		if (cutscene04) { PlayerPrefs.SetInt("cutscene04", 1); }
		if (cutscene05) { PlayerPrefs.SetInt("cutscene05", 1); }
		if (cutscene06) { PlayerPrefs.SetInt("cutscene06", 1); }
		if (cutscene07) { PlayerPrefs.SetInt("cutscene07", 1); }
		if (cutscene08) { PlayerPrefs.SetInt("cutscene08", 1); }
		if (cutscene09) { PlayerPrefs.SetInt("cutscene09", 1); }
		if (cutscene10) { PlayerPrefs.SetInt("cutscene10", 1); }
		if (cutscene11) { PlayerPrefs.SetInt("cutscene11", 1); }
		if (cutscene12) { PlayerPrefs.SetInt("cutscene12", 1); }
		if (cutscene13) { PlayerPrefs.SetInt("cutscene13", 1); }
		if (cutscene14) { PlayerPrefs.SetInt("cutscene14", 1); }

		if (door01) { PlayerPrefs.SetInt("door01", 1); }
		if (door02) { PlayerPrefs.SetInt("door02", 1); }
		if (oceanView) { PlayerPrefs.SetInt("oceanView", 1); }

		if (firstBossDefeated) { PlayerPrefs.SetInt("firstBoss", 1); }
		if (secondBossDefeated) { PlayerPrefs.SetInt("secondBoss", 1); }

		// The save effect plays after all keys are written.
		soundSave();
	}

	/// <summary>
	/// Sets the flag in memory only; it reaches PlayerPrefs at the next savePosition.
	/// </summary>
	public void mapFound () {
		Debug.Log("calling function/ Map piece found");
		gameMap = true;
		powerUp();
	}

	public void mapTwoFound() {
		Debug.Log("calling function/ Map piece found");
		gameMapTwo = true;
		powerUp();
	}

	public void mapThreeFound() {
		Debug.Log("calling function/ Map piece found");
		gameMapThree = true;
		powerUp();
	}

	public void mapFourFound() {
		Debug.Log("calling function/ Map piece found");
		gameMapFour = true;
		powerUp();
	}

	/// <summary>
	/// Refills to max_lives and does not raise the cap.
	/// </summary>
	public void restoreLives () {
		Debug.Log("calling function/ Thanx Jesus my lives restored!");
		lives = max_lives;
	}

	/// <summary>
	/// Can only raise savedGame to true; a stored 0 leaves it as it is.
	/// </summary>
	public void restoreSavedGameFlag() {
		
		Debug.Log("calling function/ Saved Game flag restored!");	

		int sgTemp = PlayerPrefs.GetInt("savedGame");
		if (sgTemp == 1) { savedGame = true; }

	}

	public void knifeFound () {
		Debug.Log("calling function/ Knife found");
		knifeShoot = true;
		powerUp();
	}

	/// <summary>
	/// Raises the cap and refills. For example, max_lives 1 and lives 1 become 2 and 2. The flag is
	/// stored at the next savePosition.
	/// </summary>
	public void extraLifeFound () {
		Debug.Log("calling function/ Thanx God! Extra live found!");
		firstExtraLive = true;
		max_lives += 1;
		lives = max_lives;
		powerUp();
	}

	public void secondExtraLifeFound() {
		Debug.Log("calling function/ Thanx God! Another extra live found!");
		secondExtraLive = true;
		max_lives += 1;
		lives = max_lives;
		powerUp();
	}

	public void thirdExtraLifeFound() {
		Debug.Log("calling function/ Thanx God! Another extra live found!");
		thirdExtraLive = true;
		max_lives += 1;
		lives = max_lives;
		powerUp();
	}

	public void doubleJumpFound () {
		Debug.Log("calling function/ Jesus Christ! I learned double jump!");
		doubleJump = true;
		powerUp();
	}

	public void wallSlideFound() {
		Debug.Log("calling function/ Hurray! I learned wall slide! All skills unlocked!");
		wallSlide = true;
		powerUp();
	}

	/// <summary>
	/// Unlike maps and abilities, each secret is written to PlayerPrefs at once, so it survives
	/// even without a later savePosition.
	/// </summary>
	public void firstFoundSecret() {
		Debug.Log("calling function/ Hurray! First Secret is Found!");
		first_secret_found = true;
		PlayerPrefs.SetInt("first_secret_found", 1);
		powerUp();
	}

	public void secondFoundSecret() {
		Debug.Log("calling function/ Hurray! Second Secret is Found!");
		second_secret_found = true;
		PlayerPrefs.SetInt("second_secret_found", 1);
		powerUp();
	}

	public void thirdFoundSecret() {
		Debug.Log("calling function/ Hurray! Third Secret is Found!");
		third_secret_found = true;
		PlayerPrefs.SetInt("third_secret_found", 1);
		powerUp();
	}

	public void fourthFoundSecret() {
		Debug.Log("calling function/ Hurray! Fourth Secret is Found!");
		fourth_secret_found = true;
		PlayerPrefs.SetInt("fourth_secret_found", 1);
		powerUp();
	}

	public void fifthFoundSecret() {
		Debug.Log("calling function/ Hurray! Fifth Secret is Found!");
		fifth_secret_found = true;
		PlayerPrefs.SetInt("fifth_secret_found", 1);
		powerUp();
	}

	public void sixthFoundSecret() {
		Debug.Log("calling function/ Hurray! Sixth Secret is Found!");
		sixth_secret_found = true;
		PlayerPrefs.SetInt("sixth_secret_found", 1);
		powerUp();
	}

	public void seventhFoundSecret() {
		Debug.Log("calling function/ Hurray! Seventh Secret is Found!");
		seventh_secret_found = true;
		PlayerPrefs.SetInt("seventh_secret_found", 1);
		powerUp();
	}

	public void eighthFoundSecret() {
		Debug.Log("calling function/ Hurray! Eighth Secret is Found!");
		eighth_secret_found = true;
		PlayerPrefs.SetInt("eighth_secret_found", 1);
		powerUp();
	}

	/// <summary>
	/// Stored at once, like the secrets, and restored by ContinueGame.
	/// </summary>
	public void firstTriggerActivate() {
		Debug.Log("calling function/ Hurray! First Trigger Activated!");
		first_trigger_active = true;
		PlayerPrefs.SetInt("first_trigger_active", 1);
		powerUp();
	}

	/// <summary>
	/// Memory only; savePosition stores it later.
	/// </summary>
	public void firstCutscene() {
		cutscene01 = true;
	}

	/// <summary>
	/// Same growth as the extra-life pickups but without the sound; ContinueGame calls it once per
	/// stored extra life.
	/// </summary>
	void addLives () {
		max_lives += 1;
		lives = max_lives;
	}

	/// <summary>
	/// Every effect method follows this pattern: it does nothing while fxActive is false, and
	/// otherwise it replaces the shared source's clip and plays it from the start.
	/// </summary>
	public void soundSave() {
		if (fxActive) {
			audio.clip = save;
			audio.Play();
		}
	}

	public void soundDeploy() {
		if (fxActive) {
			audio.clip = deploy;
			audio.Play();
		}
	}

	public void soundDamage() {
		if (fxActive) {
			audio.clip = damage;
			audio.Play();
		}
	}

	public void soundDeath() {
		if (fxActive) {
			audio.clip = death;
			audio.Play();
		}
	}

	public void soundJump() {
		if (fxActive) {
			audio.clip = jump;
			audio.Play();
		}
	}

	public void powerUp() {
		if (fxActive) {
			audio.clip = powerup;
			audio.Play();
		}
	}

	public void zombieRise() {
		if (fxActive) {
			audio.clip = zombie;
			audio.Play();
		}
	}

	public void roachRise() {
		if (fxActive) {
			audio.clip = roach;
			audio.Play();
		}
	}

	public void frogRise() {
		if (fxActive) {
			audio.clip = frog;
			audio.Play();
		}
	}

	public void closeDoors() {
		if (fxActive) {
			audio.clip = close;
			audio.Play();
		}
	}

	/// <summary>
	/// Moves 0.5 volume per second of frame time, so going from silent to full takes about two
	/// seconds when called every frame. For example, at 60 fps each call adds about 0.0083.
	/// </summary>
	public void bgFadeIn() {
		if (backgroundMusic.volume < 1) {
			backgroundMusic.volume += 0.5f * Time.deltaTime;
		}
	}

	/// <summary>
	/// Mirror of bgFadeIn: called every frame, it takes about two seconds to go from full volume to
	/// silent.
	/// </summary>
	public void bgFadeOut() {
		if (backgroundMusic.volume > 0) {
			backgroundMusic.volume -= 0.5f * Time.deltaTime;
		}
	}

	/// <summary>
	/// All playBG methods follow this pattern: they flag music as playing, jump to full volume with
	/// no fade and restart from the top of their clip.
	/// </summary>
	void playBGMain() {
		bgPlaying = true;
		backgroundMusic.volume = 1f;
		backgroundMusic.clip = bgMain;
		backgroundMusic.Play();
	}

	void playBGHell() {
		bgPlaying = true;
		backgroundMusic.volume = 1f;
		backgroundMusic.clip = bgHell;
		backgroundMusic.Play();
	}

	void playBGintro() {
		bgPlaying = true;
		backgroundMusic.volume = 1f;
		backgroundMusic.clip = bgIntro;
		backgroundMusic.Play();
	}

	void playBGone() {
		bgPlaying = true;
		backgroundMusic.volume = 1f;
		backgroundMusic.clip = bg01;
		backgroundMusic.Play();
	}

	void playBGtwo() {
		bgPlaying = true;
		backgroundMusic.volume = 1f;
		backgroundMusic.clip = bg02;
		backgroundMusic.Play();
	}

	void playBGthree() {
		bgPlaying = true;
		backgroundMusic.volume = 1f;
		backgroundMusic.clip = bg03;
		backgroundMusic.Play();
	}

	void playBGfour() {
		bgPlaying = true;
		backgroundMusic.volume = 1f;
		backgroundMusic.clip = bg04;
		backgroundMusic.Play();
	}

	/// <summary>
	/// The first call stops any current track, restores full volume and starts the battle clip.
	/// Later calls do nothing while bossDroidTheme stays true.
	/// </summary>
	public void bossBattle() {
		if (backgroundMusic.isPlaying && !bossDroidTheme) {
			backgroundMusic.Stop();
			backgroundMusic.volume = 1;
		}
		if(!bossDroidTheme){
			bossDroidTheme = true;
			backgroundMusic.clip = bossBattle01;
			backgroundMusic.Play();
		}
	}

	public void bossDroidBattle() {
		if (backgroundMusic.isPlaying && !bossDroidTheme) {
			backgroundMusic.Stop();
			backgroundMusic.volume = 1;
		}
		if(!bossDroidTheme){
			bossDroidTheme = true;
			backgroundMusic.clip = bossBattle01;
			backgroundMusic.Play();
		}
	}

	/// <summary>
	/// Has its own flag, so it can start even after the droid theme ran, but it plays the same
	/// battle clip.
	/// </summary>
	public void bossBeeBattle() {
		if (backgroundMusic.isPlaying && !bossBeeTheme) {
			backgroundMusic.Stop();
			backgroundMusic.volume = 1;
		}
		if(!bossBeeTheme){
			bossBeeTheme = true;
			backgroundMusic.clip = bossBattle01;
			backgroundMusic.Play();
		}
	}
}
