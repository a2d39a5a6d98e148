/*
 * On Start, submits progress to Kongregate as twice the level number, but only when that number
 * exceeds the roomID saved in PlayerPrefs; for level 3 against a saved 2 it sends 6.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SendProgressToKongregate : MonoBehaviour {
    public int progress;
    public GameObject details;
    // Use this for initialization
    void Start () {
        if (details)
        {
            var lvlNum = details.GetComponent<LevelDetails>().currentLevelNum;
            var savedNum = PlayerPrefs.GetInt("roomID");
            if (lvlNum > savedNum)
            {
                progress = lvlNum * 2;
                KongregateAPI.Submit("progress", progress);
                print("Sended");
            }
        }
	}
	
	// Update is called once per frame
	void Update () {
	}
}
