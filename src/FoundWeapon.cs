/*
 * Acts as a pickup that grants the knife on touch. Update keeps looking for HeroVariables and
 * deactivates the pickup once knifeShoot is already set. On contact with the Player it plays the
 * powerup sound, calls knifeFound, shows the info text through Desapear.show and destroys itself.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class FoundWeapon : MonoBehaviour
{

	public GameObject variables;
	public GameObject info;
	// Use this for initialization
    void Start()
    {
        variables = GameObject.Find("HeroVariables");
    }

    // Update is called once per frame
    void Update()
    {
        if (!variables)
        {
            variables = GameObject.Find("HeroVariables");
        }
        else
        {
            var active = variables.GetComponent<HeroVariables>().knifeShoot;
            if (active)
            {
                gameObject.SetActive(false);
            }
        }
    }
	void OnTriggerEnter2D(Collider2D target)
	{
	    // Touches are ignored until HeroVariables has been found.
	    if (target.gameObject.tag == "Player" && variables)
	    {
	        var playerSounds = target.gameObject.GetComponent<PlayerSounds>();
	        playerSounds.soundPowerup();
	        var variableScript = variables.GetComponent<HeroVariables>();
	        variableScript.knifeFound();
	        var textScript = info.GetComponent<Desapear>();
	        textScript.show();
	        Destroy(gameObject);
	    }
	}
}
