/*
 * Performs the hero's jump away from a wall. doWallJump is set from Jump press until release.
 * While the hero touches a wall in the air and has the wallSlide ability, the jump flips
 * inputState.direction and launches the hero away from the wall. It then switches the other
 * scripts off for resetDelay seconds, so their input cannot cancel the launch.
 */
using UnityEngine;

public class WallJump : AbstractBehaviour
{
    public GameObject variables;
    public Vector2 jumpVelocity = new Vector2(50, 200);
    public float resetDelay = 0.2f;
    public bool jumpingOffWall = false;
    private float timeElapsed = 0;
    public bool mobileJump;
    public bool doWallJump = false;

    // Use this for initialization
    void Start()
    {
        if (!variables)
        {
            variables = GameObject.Find("HeroVariables");
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButtonDown("Jump"))
        {
            doWallJump = true;
        }
        if (Input.GetButtonUp("Jump"))
        {
            doWallJump = false;
        }

        bool wallSlide = gameObject.GetComponent<HeroAbilityes>().wallSlide;

        if (collisionState.onWall && !collisionState.standing)
        {
            if (!jumpingOffWall && wallSlide && doWallJump)
            {
                // Flips the facing: Right becomes the value -1, and anything else becomes 1.
                inputState.direction = (Directions)(inputState.direction == Directions.Right ? -1 : 1);
                // With the default jumpVelocity, a jump facing left is x -50 and y 200.
                body2d.velocity = new Vector2(jumpVelocity.x * (int)inputState.direction, jumpVelocity.y);
                ToggleScripts(false);
                jumpingOffWall = true;
                variables.GetComponent<HeroVariables>().soundJump();
            }

            if (mobileJump && !jumpingOffWall && wallSlide && doWallJump)
            {
                inputState.direction = (Directions)(inputState.direction == Directions.Right ? -1 : 1);
                body2d.velocity = new Vector2(jumpVelocity.x * (int)inputState.direction, jumpVelocity.y);
                mobileJump = false;
                ToggleScripts(false);
                jumpingOffWall = true;
                variables.GetComponent<HeroVariables>().soundJump();
            }
        }

        // During the lockout, input flags are cleared each frame so holding Jump cannot chain a
        // second jump. After more than 0.2 s the scripts come back on and the timer resets.
        if (jumpingOffWall)
        {
            timeElapsed += Time.deltaTime;
            doWallJump = false;
            mobileJump = false;
            if (timeElapsed > resetDelay)
            {
                ToggleScripts(true);
                jumpingOffWall = false;
                timeElapsed = 0;
            }
        }
    }
}
