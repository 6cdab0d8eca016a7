// Stand-in for Unity's image effects (GlobalFog, GrayscaleEffect): components that keep their settings and draw nothing.
using UnityEngine;

public class GlobalFog : MonoBehaviour
{
    public float startDistance = 200f;
    public float globalDensity = 1f;
    public float heightScale = 100f;
    public float height;
}

public class GrayscaleEffect : MonoBehaviour
{
    public float rampOffset;
}
