using UnityEngine;

/// <summary>
/// Inspector-set scene name and level number for the current level.
/// </summary>
public class LevelDetails : MonoBehaviour {
    public string currentSceneName = string.Empty;
    public int currentLevelNum = 0;

    // Use this for initialization
    void Start () {
		
	}
}
