using UnityEngine;

public class ShowHideMap : MonoBehaviour {

    public GameObject variables;
    public bool gameMap;
    public bool active;
    // Use this for initialization
    void Start()
    {
        variables = GameObject.Find("HeroVariables");
    }

    // Update is called once per frame
    void Update()
    {
        // Retries every frame until a HeroVariables object exists.
        if (!variables)
        {
            variables = GameObject.Find("HeroVariables");
        }
    }
}
