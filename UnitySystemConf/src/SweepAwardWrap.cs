/*
 * Reads a 16-bit count followed by that many AwardItemInfoWrap records, each decoding itself from
 * the same packet in turn.
 */
using System.Collections.Generic;
using UnityEngine;

public class SweepAwardWrap : Wrapper
{
	public List<AwardItemInfoWrap> vecAwardItem;
	
	public override void Serialize(Packet pack)
	{
	}
	
	public override void UnSerialize(Packet pack)
	{
		// A fresh list replaces any earlier one on each call, and a count of zero or below leaves
		// it empty.
		int num = (int)pack.GetShort();
		vecAwardItem = new List<AwardItemInfoWrap>();
		for (int i = 0; i < num; i++)
		{
			AwardItemInfoWrap awardItemInfoWrap = new AwardItemInfoWrap();
			awardItemInfoWrap.UnSerialize(pack);
			vecAwardItem.Add(awardItemInfoWrap);
		}
	}
}
