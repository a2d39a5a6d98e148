/*
 * Shows the sprite whose index in sprites equals the lives value read from HeroVariables. This
 * runs once in Start and again every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class LiveMeter : MonoBehaviour {
	
	public Sprite[] sprites;
	public Image myImageComponent;
	public GameObject heroVariables;
	public int lives;

	// Use this for initialization
	void Start () {
		heroVariables = GameObject.Find ("HeroVariables");
		this.lives = heroVariables.GetComponent<HeroVariables> ().lives;
		this.myImageComponent = GetComponent<Image> ();
		// A negative lives value leaves the sprite unchanged. Any other value must be below
		// sprites.Length, so lives 3 needs at least four sprites.
		if (sprites.Length != 0 && this.lives > -1) {
			this.myImageComponent.sprite = sprites [this.lives];
		}
	}
	
	// Update is called once per frame
	void Update () {
		this.lives = heroVariables.GetComponent<HeroVariables> ().lives;
		if (sprites.Length != 0 && this.lives > -1) {
			this.myImageComponent.sprite = sprites [this.lives];
		}
	}
}
