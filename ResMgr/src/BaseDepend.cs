/*
 * Component that keeps inspector-assigned arrays of textures, materials, models and animation
 * objects referenced together.
 */
using UnityEngine;

public class BaseDepend : MonoBehaviour
{
    public Texture2D[] textures;
    public Material[] materials;
    public GameObject[] fbxs;
    public Object[] animations;
};
