/*
 * Holds public tuning values that Unity serializes and exposes in the Inspector.
 */
using UnityEngine;

public class BaseRole : MonoBehaviour {
    public bool isPaiLei = false;

    public float speedcan = 1.0f;
    public float attack_distance = 0.50f;
    public float see_taget = 1000f;
    public float run_speed = 0.04f;
}
