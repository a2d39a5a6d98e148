/*
 * Activates the cast object once HeroVariables reports cutscene_fin, retrying the HeroVariables
 * lookup each frame until it is found. Nothing here deactivates cast again.
 */
using UnityEngine;

public class ProceedToMain : MonoBehaviour {

    public GameObject variables;
    public GameObject cast;
	// Use this for initialization
	void Start () {
	    if (!variables)
	    {
	        variables = GameObject.Find("HeroVariables");
	    }
	}
	
	// Update is called once per frame
	void Update ()
	{
	    if (!variables)
	    {
	        variables = GameObject.Find("HeroVariables");

	    }
	    else
	    {
	        var cutsceneFin = variables.GetComponent<HeroVariables>().cutscene_fin;
	        if (cutsceneFin)
	        {
                cast.SetActive(true);
	        }
	    }


	}
}
