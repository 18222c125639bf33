/*
 * Each frame assigns the built-in Sprites/Diffuse shader to this object's renderer material.
 */
using UnityEngine;

public class ShaderEdit : MonoBehaviour
{
    Shader Diffuseshader;
    void Start()
    {
        Diffuseshader = Shader.Find("Sprites/Diffuse");

    }
    void Update()
    {
        GetComponent<Renderer>().material.shader = Diffuseshader;

    }
}
