/*
 * Keeps this object tracking the target inside the rectangle set by minX, maxX, minY and maxY.
 * Each frame a mode flag picks which axes follow the target while it is in bounds, then a final
 * clamp pins each axis to the nearer bound when the target is outside, or to the target's
 * coordinate while strictly inside.
 */
using UnityEngine;

public class SceneRuller : MonoBehaviour
{
	public GameObject target;
	private Transform _t;
	public float minX;
	public float maxX;
	public float minY;
	public float maxY;
	public bool onlyX;
	public bool onlyY;
	public bool botchXY;
	/// <summary>
	/// Makes the onlyY snap to minY happen once per component lifetime.
	/// </summary>
	private bool deploy;
	
	void Start()
	{
		if (target)
		{
			_t = target.transform;
		}
	}
	
	void Update()
	{
		if (target)
		{
				_t = target.transform;
				
				float camX = _t.position.x;
				float camY = _t.position.y;

				// Modes are checked in order onlyX, onlyY, botchXY, and only the first one set
				// applies.
				if (onlyX)
				{
				
					if(_t.position.x <= maxX)
					{
						if (_t.position.x >= minX)
						{
							transform.position = new Vector3(camX, transform.position.y, transform.position.z);
						}
					}
					
				}
				
				else if (onlyY)
				{
				
					if(_t.position.y <= maxY)
					{
						if (_t.position.y >= minY)
						{
							transform.position = new Vector3(transform.position.x, camY, transform.position.z);
						}
					}
					
					// Fires on the first frame the target is at or below minY, even if the branch
					// above already moved this object.
					if (_t.position.y <= minY)
					{
						if (!deploy){
							deploy = true;
							transform.position = new Vector3(transform.position.x, minY, transform.position.z);
						}
						
					}
					
				}

				else if (botchXY)
				{
				
					if(_t.position.x <= maxX)
					{
						if (_t.position.x >= minX)
						{
							transform.position = new Vector3(camX, transform.position.y, transform.position.z);
						}
					}
					
					if(_t.position.y <= maxY)
					{
						if (_t.position.y >= minY)
						{
							transform.position = new Vector3(transform.position.x, camY, transform.position.z);
						}
					}
					
				}
				
				// clamp X
				if( _t.position.x < minX )
					{
						// Example with minX 0 and maxX 100: target x -5 puts this object at 0, 150
						// at 100, and 40 at 40; exactly 0 or 100 leaves x as the mode branch set
						// it.
						transform.position = new Vector3(minX, transform.position.y, transform.position.z);
					}
					else if( _t.position.x > maxX )
					{
						transform.position = new Vector3(maxX, transform.position.y, transform.position.z);
					}  
					else if( _t.position.x > minX )
					{
						if( _t.position.x < maxX )
						{
							transform.position = new Vector3( _t.position.x, transform.position.y, transform.position.z);
						}
					}
					
					//clamp Y
					if( _t.position.y < minY )
					{
						// The same rule on the vertical axis, applied after X whatever mode is
						// set.
						transform.position = new Vector3(transform.position.x, minY, transform.position.z);
					}
					else if( _t.position.y > maxY )
					{
						transform.position = new Vector3(transform.position.x, maxY, transform.position.z);
					}
					else if ( _t.position.y > minY )
					{
						if ( _t.position.y < maxY )
						{
							transform.position = new Vector3(transform.position.x, _t.position.y, transform.position.z);
						}
					}
		}
		
	}

}
