/*
 * Plain data holder: a list of GameObjects, one GameObject, floats (scaleto starts at 1), and a
 * bool.
 */
using UnityEngine;
using System.Collections.Generic;

public class stOnePlayerSnapshoot {
	public List<GameObject> render = new List<GameObject> ();
	public GameObject clone;
	public float scaleto = 1f;
	public float time0;
	public float av, sv;
	public bool additive;
}
