/*
 * Holds change records per hero ID, plus one for the main hero as player, in static state shared
 * by all callers. The getters fall back to a record built from that hero's experience in
 * SystemData. The setters overwrite any existing entry, and DeInit empties both.
 */
using System.Collections.Generic;

	internal class ChangeData
	{
		private static Dictionary<int, Receive_ChangeData> heroData = new Dictionary<int, Receive_ChangeData>();

		private static Receive_ChangeData playerData;

		public static Receive_ChangeData getHeroData(int heroID)
		{
			if (ChangeData.heroData.ContainsKey(heroID))
			{
				return ChangeData.heroData[heroID];
			}
			UnitySystemConf.SystemData.HeroKeyInfo heroKeyInfo = UnitySystemConf.SystemData.m_heroInfos[heroID];
			// This fallback is not stored, so each call for a hero not yet set builds a new
			// record.
			return new Receive_ChangeData(0, (byte)heroID, (uint)heroKeyInfo.m_heroExp, 0);
		}

		public static Receive_ChangeData getPlayerData()
		{
			if (ChangeData.playerData == null)
			{
				UnitySystemConf.SystemData.HeroKeyInfo heroKeyInfo = UnitySystemConf.SystemData.m_heroInfos[Data_HeroProperty.MainHeroID];
				// Unlike the hero fallback, this record is kept until setPlayerData or DeInit
				// replaces it.
				ChangeData.playerData = new Receive_ChangeData(1, (byte)Data_HeroProperty.MainHeroID, (uint)heroKeyInfo.m_heroExp, 0);
			}
			return ChangeData.playerData;
		}

		public static void setHeroData(Receive_ChangeData data)
		{
			if (ChangeData.heroData.ContainsKey((int)data.m_ucHeroID))
			{
				ChangeData.heroData[(int)data.m_ucHeroID] = data;
			}
			else
			{
				ChangeData.heroData.Add((int)data.m_ucHeroID, data);
			}
		}

		public static void setPlayerData(Receive_ChangeData data)
		{
			ChangeData.playerData = data;
		}

		public static void DeInit()
		{
			ChangeData.heroData.Clear();
			ChangeData.playerData = null;
		}
	}
