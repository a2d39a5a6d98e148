/*
 * Scrolls the renderer's main texture each frame by speed times elapsed time, starting from
 * whatever offset the material already had.
 */
using UnityEngine;

public class AnimStarfield : MonoBehaviour
{
    private Material material;
    public Vector2 speed = Vector2.zero;
    private Vector2 offset = Vector2.zero;

    void Start()
    {
        material = GetComponent<Renderer>().material;
        offset = material.GetTextureOffset("_MainTex");
    }

    void Update()
    {
        offset += speed * Time.deltaTime;
        material.SetTextureOffset("_MainTex", offset);
    }
}
