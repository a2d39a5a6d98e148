/*
 * Moves the object toward target at speed units per second. Once it sits exactly on target, it
 * sets both AnimStarfield backgrounds' scroll speed to zero on every frame.
 */
using UnityEngine;

public class LandscapeMover : MonoBehaviour {
    public GameObject landscape;
    public GameObject background_1;
    public GameObject background_2;
    public Transform target;
    public float speed = 100f;
    private int index;
    private bool canMove;

    // Use this for initialization
    void Start () {

    }

    // Update is called once per frame
    void Update () {
        if(transform.position != target.position){
        transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime); 
        }
        else{
            background_1.GetComponent<AnimStarfield>().speed = Vector2.zero;
            background_2.GetComponent<AnimStarfield>().speed = Vector2.zero;
        }
    }
}
