using UnityEngine;
using System.Collections;

/// <summary>
/// After delay seconds, bobs between startY - 6 and startY + 6 in steps of 0.2 per frame, so its
/// speed follows the frame rate.
/// </summary>
public class FloatingBehavior : MonoBehaviour {
	
	private float startY;
	/// <summary>
	/// inc starts false, so the first movement is downward.
	/// </summary>
	private bool inc;
	private float newPos;
	private bool floating;
	public float delay = 0;

	void Start () {
		startY = transform.position.y;
		
		newPos = startY;
		
		StartCoroutine(startFloating());
	}
	
	IEnumerator startFloating() {
	        //WAIT A LITTLE TO SWITCH
	        yield return new WaitForSeconds(delay);
	        floating = true;
    }

		
	// Update is called once per frame
	void Update () {
		if(floating){
			//FLOATING DOORS
			if(inc)
			{
					newPos += .2f;
					
					//TEST THRESHOLD
					if(newPos > startY + 6){
						inc = false;
					}
			}else if(!inc){
					newPos -= .2f;
					
					//TEST THRESHOLD
					if(newPos < startY - 6){
						inc = true;
					}
			}
		}
		
		// Written every frame, so y stays at startY during the delay.
		transform.position = new Vector2 (transform.position.x,newPos);
	}
}
