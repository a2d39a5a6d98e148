using UnityEngine;

public class FloatEffect : MonoBehaviour {
	
	private float startY;
	private float duration = 2f;
	
	// Use this for initialization
	void Start () {
		startY = transform.position.y;
	}
	
	// Update is called once per frame
	void Update () {
			// Cos is in -1..1, and dividing by 0.6 gives about ±1.67 units around startY. The rate
			// of 4 gives a period of about 1.57 s.
			float newPos = startY + Mathf.Cos(Time.time * duration * 2) / 0.6f;
			
			transform.position = new Vector2(transform.position.x, newPos);
	}
}
