/*
 * Recomputed each physics step: ToggleScripts(false) while on a block without standing or while on
 * a wall, and ToggleScripts(true) as soon as neither holds.
 */
using UnityEngine;

public class PushBehaviour : AbstractBehaviour
{

    // Use this for initialization
    void Start()
    {

    }

    void FixedUpdate()
    {
        bool onBlock = collisionState.onBlock;
        bool onWall = collisionState.onWall;
        bool heroStanding = collisionState.standing;

        if (onBlock && !heroStanding)
        {
            ToggleScripts(false);
        }
        else if (onWall)
        {
            ToggleScripts(false);
        }
        else
        {
            ToggleScripts(true);
        }
    }
}
