/*
 * Reacts to changes in wall and block contact from collisionState. The two flags make
 * ToggleScripts run once per change rather than every frame. Touching a block calls OnStick, which
 * can hold a rising, airborne hero in place when HeroVariables has wallSlide set. Leaving the
 * block calls OffWall, which restores the gravity and drag saved in Start.
 */
using UnityEngine;

public class StickWall : AbstractBehaviour {
    public bool onWallDetected;
    public bool onBlockDetected;
    protected float defaultGravityScale;
    protected float defaultDrag;

    // Use this for initialization
    void Start () {
        // These saved values are what OffWall restores, so they must be read before any stick
        // changes them.
        defaultGravityScale = body2d.gravityScale;
        defaultDrag = body2d.drag;
    }
	
	// Update is called once per frame
	protected virtual void Update () {
        if (collisionState.onWall)
        {
            if (!onWallDetected)
            {
                ToggleScripts(false);

                onWallDetected = true;
            }
        }
        else
        {
            // Leaving a wall re-enables scripts even if block contact is still active.
            if (onWallDetected)
            {
                ToggleScripts(true);
                onWallDetected = false;
            }
        }

        if (collisionState.onBlock)
        {
            if (!onBlockDetected)
            {
                OnStick();
               
                ToggleScripts(false);
                

                onBlockDetected = true;
            }
        }
        else
        {
            if (onBlockDetected)
            {
                OffWall();
                ToggleScripts(true);

                onBlockDetected = false;
            }
        }
    }

    protected virtual void OnStick()
    {
        GameObject variables = GameObject.Find("HeroVariables");

        if (variables)
        {
            bool wallSlide = variables.GetComponent<HeroVariables>().wallSlide;

            if (!collisionState.standing)
            {
                // Zero gravity and a drag of 100 stop the hero only when moving up; a falling or
                // grounded hero is left alone.
                if (body2d.velocity.y > 0 && wallSlide)
                {
                    body2d.gravityScale = 0;
                    body2d.drag = 100;
                }
            }
        }
    }

    protected virtual void OffWall()
    {
        // Both values are restored together only if gravity was changed, which happens only in
        // OnStick.
        if (body2d.gravityScale != defaultGravityScale)
        {
            body2d.gravityScale = defaultGravityScale;
            body2d.drag = defaultDrag;
        }
    }
}
