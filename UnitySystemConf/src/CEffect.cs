/*
 * Bundles an effect name with its rotation and position, set by the constructor.
 */
using UnityEngine;

public class CEffect
{
	public string Name;
	public Vector3 Rot;
	public Vector3 Pos;

	public CEffect(string name, Vector3 rot, Vector3 pos)
	{
		this.Name = name;
        this.Rot = rot;
        this.Pos = pos;
	}
}
