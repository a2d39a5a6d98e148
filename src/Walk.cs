/*
 * Sets the hero's horizontal velocity each physics step. The arrow keys or the mobile flags decide
 * whether to move, while inputState.direction decides which way. It looks up mapGUI and CutManager
 * again whenever they are missing. Movement is blocked while the map is open, a cutscene plays or
 * holdOn is set; the boss scripts set holdOn.
 */
using UnityEngine;

public class Walk : AbstractBehaviour
{
    public float speed = 60.0f;
    public float runMultiplier = 2.0f;
    public bool running;
    public bool mobileLeft;
    public bool mobileRight;
    public GameObject mapGui;
    public bool mapActive;
    public GameObject cutManager;
    public bool holdOn;
    // Use this for initialization
    void Start()
    {
        mapGui = GameObject.Find("mapGUI");
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (!mapGui)
        {
            mapGui = GameObject.Find("mapGUI");
        }
        else
        {
            mapActive = mapGui.GetComponent<mapScriptBehavior>().active;
        }

        if (!cutManager){
            cutManager = GameObject.Find("CutManager");
        }

        bool running_habilitation = gameObject.GetComponent<HeroAbilityes>().run;
        running = false;

        // inputButtons[2] is read as the run button.
        bool run = inputState.GetButtonValue(inputButtons[2]);
        bool moveRight = false;
        bool moveLeft = false;

        if(Input.GetKey("right") || mobileRight){
            moveRight = true;
        }else{
            moveRight = false;
        }

        if(Input.GetKey("left") || mobileLeft){
            moveLeft = true;
        }else{
            moveLeft = false;
        }

        bool cutsceneOn = cutManager.GetComponent<CutsceneManager>().showCutscene;

        if (moveRight || moveLeft)
        {
            float velocity = speed;

            // Running needs the button held, a positive multiplier and the HeroAbilityes run
            // ability; with the defaults speed goes from 60 to 120.
            if (run && runMultiplier > 0 && running_habilitation)
            {
                velocity *= runMultiplier;
                running = true;
            }

            // When blocked, the current velocity is left as it is rather than zeroed.
            if (!mapActive && !cutsceneOn && !holdOn)
            {
                float moveX = velocity * ((int)inputState.direction);
                body2d.velocity = new Vector2(moveX, body2d.velocity.y);
            }
        }
        else
        {
            // With no direction pressed, x velocity is zeroed and vertical motion is kept.
            body2d.velocity = new Vector2(0, body2d.velocity.y);
        }
    }
}
