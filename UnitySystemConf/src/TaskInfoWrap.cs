/*
 * Writes and reads two 32-bit integers in the same order, so a packet built by Serialize decodes
 * back through UnSerialize.
 */
using UnityEngine;

internal class TaskInfoWrap : Wrapper
{
	public int uiTaskID;
	
	public int uiConditionsNum;
	
	public override void Serialize(Packet pack)
	{
		pack.PutInt(uiTaskID);
		pack.PutInt(uiConditionsNum);
	}
	
	public override void UnSerialize(Packet pack)
	{
		uiTaskID = pack.GetInt();
		uiConditionsNum = pack.GetInt();
	}
}
