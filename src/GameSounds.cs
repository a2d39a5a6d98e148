/*
 * Plays boss-related sound effects on this object's AudioSource and, once a boss is defeated,
 * loads warpScene one second later. The effects flag is copied from HeroVariables only once, in
 * Start, so a later change to that flag does not reach this instance.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;

public class GameSounds : MonoBehaviour
{

    public bool fxActive;
    new public AudioSource audio;
    public AudioClip death, gem, roar;
    public string lvlName;
    public string warpScene;
    // Use this for initialization
    void Start()
    {
        audio = GetComponent<AudioSource>();
        var variables = GameObject.Find("HeroVariables").GetComponent<HeroVariables>();
        fxActive = variables.fxActive;
    }
    public void bossDefeated()
    {
        if (fxActive)
        {
            audio.clip = death;
            audio.Play();
        }
        // The warp is started whether or not the sound was played.
        StartCoroutine(warpToGateScene());
    }
    public void bossRoar()
    {
        if (fxActive)
        {
            audio.clip = roar;
            audio.Play();
        }
    }
    IEnumerator warpToGateScene()
    {

        yield return new WaitForSeconds(1);
        Application.LoadLevel(warpScene);
    }
    public void gemAppears()
    {
        if (fxActive)
        {
            audio.clip = gem;
            audio.Play();
        }
    }
    // Update is called once per frame
    void Update()
    {
        lvlName = Application.loadedLevelName;
    }
}
