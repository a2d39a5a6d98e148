/* 
	CameraFollow 

	Notes:
		This script controls the Camera movemant
	
*/
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
	
	public GameObject target;
	private Transform _t;
	/// <summary>
	/// Scene name last read from LevelDetails; a change triggers one snap of the camera onto the
	/// player.
	/// </summary>
	[SerializeField] private string lastSceneName;
	[SerializeField] private string currentSceneName;
	private bool reposition;

	void Start()
	{
		target = GameObject.FindGameObjectWithTag("Player");
		if (target)
		{
			_t = target.transform;
			// Starts rounded to whole units, 32 units above the player.
			transform.position = new Vector3(Mathf.Round(_t.position.x), (Mathf.Round(_t.position.y) + 32) , transform.position.z); //set position on Start
		}
	}
	
	void LateUpdate()
	{
		// Looked up by name every frame, so a scene change is seen on the first frame the new
		// LevelDetails exists.
		GameObject levelDetails =  GameObject.Find("LevelDetails");
		if (levelDetails)
		{
			string currentSceneName = levelDetails.GetComponent<LevelDetails>().currentSceneName;
		
			if (lastSceneName == string.Empty || currentSceneName != lastSceneName)
			{
				lastSceneName = currentSceneName;
				float lastY = transform.position.y;
				reposition = true;
			} 
		}
		
		target = GameObject.FindGameObjectWithTag("Player");
		if (target)
		{
				_t = target.transform;
				if (reposition)
				{
					// Snaps straight onto the player's rounded position, skipping the gradual
					// follow below.
					transform.position = new Vector3(Mathf.Round(_t.position.x), Mathf.Round(_t.position.y), transform.position.z); 
					reposition = false;
				}
				
				float camY = transform.position.y;
				float camX = transform.position.x;
			
				// Vertical dead zone of 40 units: with the camera at y 100 it follows only when
				// the player is below 60 or above 140, heading to 40 units from the player.
				float camtargetY = camY - 40;
				float camtargetY2 = camY + 40;
				
				float camtargetX = camX;
				float camtargetX2 = camX;
				
				bool y1  = false;
				bool y2  = false;
				
				bool x1 = false;
				bool x2 = false;
				
				if (_t.position.y < camtargetY)
				{
					y1 = true;
				}
				else { y1 = false; }
				
				if (_t.position.y > camtargetY2)
				{
					y2 = true;
				}
				else { y2 = false; }
				
				// Both horizontal limits equal the camera's x, so any horizontal difference makes
				// the camera follow.
				if (_t.position.x < camtargetX)
				{
					x2 = true;
				}
				else { x2 = false; }
				
				if (_t.position.x > camtargetX2)
				{
					x1 = true;
				}
				else { x1 = false; }
				
				if (y1)
				{
					// Moves at up to 100 units per second and forces z to -10.
					transform.position = Vector3.MoveTowards ( transform.position , new Vector3(Mathf.Round(_t.position.x), Mathf.Round(_t.position.y) - 40, -10) , Time.deltaTime * 100);
				}
				else if (y2){
					transform.position = Vector3.MoveTowards ( transform.position , new Vector3(Mathf.Round(_t.position.x), Mathf.Round(_t.position.y) + 40, -10) , Time.deltaTime * 100);
				}
				
				if (x1 || x2)
				{
				// Only x changes here, so horizontal following never undoes the vertical step
				// above.
				transform.position = Vector3.MoveTowards ( transform.position , new Vector3( Mathf.Round(_t.position.x), transform.position.y, -10) , Time.deltaTime * 100);
				}
		}
	}
}
