/*
 * Decodes a server rank list: a type byte, a ushort count, then that many fixed-order records
 * stored in m_PlayerInfos by 1-based position, noting the local player's position.
 */
using System.Collections.Generic;

class CCSMsgResPlayerGPRank : Wrapper
{
	public byte m_ucType;
	public Dictionary<int,PoolUnionPointTopTen> m_PlayerInfos = new Dictionary<int,PoolUnionPointTopTen>();

	public override void Serialize(Packet pack)
	{
	}
	public override void UnSerialize(Packet pack)
	{
		m_ucType = pack.GetByte();
		ushort cnt = pack.GetUShort();
		int iSelfRank = 0;
		for (int i = 1; i <= cnt; ++i)
		{
			PoolUnionPointTopTen playerInfo = new PoolUnionPointTopTen();
			playerInfo.m_uiAccountID = pack.GetUInt();
			if (UnitySystemConf.SystemData.uID == playerInfo.m_uiAccountID)
			{
				// For example, a match in the third record gives 3; with no match, 0 goes to
				// m_iRankTempNO.
				iSelfRank = i;
			}
			playerInfo.m_szSrcName = pack.GetString();
			playerInfo.m_ucLevel = pack.GetByte();
			playerInfo.m_ucVIPLv = pack.GetByte();
			playerInfo.m_ucHeadID = pack.GetByte();
			playerInfo.m_ucFrameID = pack.GetByte();
			playerInfo.m_ucQuality = pack.GetByte();
			playerInfo.m_uiGroupID = pack.GetUInt();
			playerInfo.m_strGroupName = pack.GetString();
			playerInfo.m_ucIcon = pack.GetByte();
			playerInfo.m_ucGroupLevel = pack.GetByte();
			playerInfo.m_usGroupBattleBasePoint = pack.GetUShort();
			playerInfo.m_iGBattleExtraPoint = pack.GetInt();
			// Add throws on an existing key, so decoding twice into one instance fails.
			m_PlayerInfos.Add(i, playerInfo);
		}
		UnitySystemConf.SystemData.m_iRankTempNO = iSelfRank;
	}
};
