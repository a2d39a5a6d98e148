/*
 * Keeps the object carrying this component alive when a new scene loads.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour
{
    void Awake( )
    {
	    DontDestroyOnLoad(this);
    }
}
