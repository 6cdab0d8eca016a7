/*
 * Base for packet records: each subclass writes its fields with Serialize and rebuilds them with
 * UnSerialize.
 */
using UnityEngine;

public abstract class Wrapper
{
	public abstract void Serialize(Packet pack);

	public abstract void UnSerialize(Packet pack);
}
