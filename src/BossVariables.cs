/*
 * Holds the hideInterface flag that the boss and trigger scripts set.
 */
using UnityEngine;

public class BossVariables : MonoBehaviour {

    public bool hideInterface = false;
}
