/*
 * Holds the shared battle state: the player list, two lists of enemy waves, a registry of hit
 * effects, wave counters and flags for close-up shots and pausing. initMain, called from the
 * constructor, creates the empty lists. SetTeamPos counts the living front-row players and hands
 * that count to BetterCreaterBase.ZhengDuiPos, so that component must sit on the same GameObject.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
namespace UnitySystemConf
{
	public class BetterMainBase : MonoBehaviour
	{
		public int skilltime_temp = -10000;
		public bool isDebug = false;
		public GameObject blood_camar;
		public List<GameObject> skill_lizis;
		public int skilltime;  /////特写用的   ///// 1001 技能放完   1 技能开始   10 特写开始
		public bool isStartBetter;

		public GameObject blackgroud = null;
		public GameObject tggb = null;
		/// <summary>
		/// curreWave counts from 1; hasPlayerObj reads wave curreWave - 1 of emenyAllList.
		/// </summary>
		public int totleWave=3;
		public int curreWave =1;
		public GameObject nextWavebutton = null;
		public GameObject waveFont = null;
		public GameObject win_plane = null;
		public GameObject beStart;
		public GameObject beEnd;
		public float office_sce = 10;
		public float office_speed = 1;
		public float office_pos = 10;
		public List<BaseUnitAI> playerList;
		public List<EmenyTeams> emenyAllList;
		public List<EmenyTeams> emenyAllList2;
		//////////这个对象池用来存放 被击中的效果

		public List<GameObject> m_ListHitEffects = null;

		protected List<GameObject> m_SummonList = null;

		public float playerx = 0;

		public bool isLocked;
		public GameObject firstPrson;


        public BetterMainBase()
        {
            initMain();
        }

        /// <summary>
        /// m_SummonList is not touched here and stays null until set elsewhere.
        /// </summary>
        public void initMain()
        {
            playerList = new List<BaseUnitAI>();
            emenyAllList = new List<EmenyTeams>();
            emenyAllList2 = new List<EmenyTeams>();
            m_ListHitEffects = new List<GameObject>();
            m_bNextFStartFight = false;
        }

        /// <summary>
        /// Null and already-registered objects are ignored, and the list is created when first
        /// needed.
        /// </summary>
        public void addGlobalHitEffs(GameObject obj)
		{
			if (null == obj)
			{
				return;
			}

			if (null == m_ListHitEffects)
			{
				m_ListHitEffects = new List<GameObject>();
			}

			int cnt = m_ListHitEffects.Count;
			for (int i = 0; i < cnt; i++)
			{
				if (m_ListHitEffects[i] == obj) { return; }
			}

			m_ListHitEffects.Add(obj);
		}

        /// <summary>
        /// Static and shared by all battles; ZhengDuiPos subtracts it from every anchor x.
        /// </summary>
        public static float s_fBattleStartPos = 0;

        /// <summary>
        /// Counts every player with player_pos 1, including dead units and summons, unlike
        /// SetTeamPos.
        /// </summary>
        public int GetMaxPos1()
        {
            int otherMan = 0;
            foreach (var bu in this.playerList)
            {
                if (bu.player_pos == 1)
                {
                    otherMan++;
                }
            }
            return otherMan;

        }

        /// <summary>
        /// Null, dead and summoned units are skipped; three living front-row heroes select layout
        /// row 3.
        /// </summary>
        public void SetTeamPos()
        {
            int otherMan = 0;
            foreach (var bu in this.playerList)
            {
                if (bu == null)
                    continue;
                BaseUnitAI tmpBulUnitAI = bu as BaseUnitAI;
                if (tmpBulUnitAI.isDead() || tmpBulUnitAI.IsSummon)
                    continue;
                if (tmpBulUnitAI.player_pos == 1)
                {
                    otherMan++;
                }
            }
            GetComponent<BetterCreaterBase>().ZhengDuiPos(otherMan);
        }

        /// <summary>
        /// Enemies are checked only in the current wave of emenyAllList, not in emenyAllList2.
        /// </summary>
        public bool hasPlayerObj(GameObject obj)
        {
            if (obj == null)
                return false;
            BaseUnitAI bu = obj.GetComponent<BaseUnitAI>();
            if (bu == null)
                return false;
            if (this.playerList.Contains(bu))
            {
                return true;
            }
            if (this.emenyAllList[this.curreWave - 1].emenyList.Contains(bu))
            {
                return true;
            }
            return false;
        }

		
		public bool m_Fighting = false;	//////是否开打了
		
		
		
		
		
		
		public GameObject daduanPra = null;
		public GameObject Warning_bossfab = null;
		public float Warning_bossfab_time = 5.5f;
		public float Warning_bossfab_endtime = 0;
		public GameObject trace_bt = null;
		
		
		public GameObject[] BattleSurface;			///// 战斗背景

		public bool isClear = false;	////特写用
		public bool isOverOnec = false;///特写用
		public int isOver;////特写用
		public bool m_bAllPauseAI;
		protected bool m_bNextFStartFight;
	}
}
