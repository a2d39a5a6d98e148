/*
 * When resourceName is set, loads every sprite under that Resources path and shows one. It picks a
 * random sprite if currentSprite is -1, otherwise it uses currentSprite capped at the last index.
 */
using UnityEngine;

public class RandomSprite : MonoBehaviour {
	public Sprite[] sprites;
	public string resourceName;
	public int currentSprite = -1;
	// Use this for initialization
	void Start () {
		if (resourceName != string.Empty) {
			sprites = Resources.LoadAll<Sprite>(resourceName);
			if( currentSprite == -1 ){
				currentSprite = Random.Range (0, sprites.Length);
			}else if(currentSprite >= sprites.Length){
				currentSprite = sprites.Length-1;
			}
			GetComponent<SpriteRenderer> ().sprite = sprites [currentSprite];
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
