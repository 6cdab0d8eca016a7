/*
 * Shows one stage's details panel for the pass ID held by the world map: its title, its
 * description, an enemy lineup and a reward row. RefreshView rebuilds this content only when that
 * ID changes, and it clears the objects from the previous build first. ActiveComplete wires the
 * buttons. Enter stores the ID back on the world map and opens the hero selection frame. Close
 * turns the map frame's trigger back on.
 */
using UnityEngine;
using System.Collections.Generic;

class EctypeInfoGeneralFrame : UIBasePanel
{
	private UI_EctypeInfoGeneralUI Script = null;
	/// <summary>
	/// Starting at -1 makes the first RefreshView rebuild, unless the world map's pass ID is also
	/// -1.
	/// </summary>
	private int PassID = -1;
	private List<GameObject> itemList = new List<GameObject>();
	private List<GameObject> enemylineupList = new List<GameObject>();
	public EctypeInfoGeneralFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
    :base(id, resName,impower)
	{

	}
	protected override void InitView()
	{
		Script = frameObj.GetComponent<UI_EctypeInfoGeneralUI>();
	}

	protected override void ActiveComplete()
	{
		UpdateView();
		base.ActiveComplete();
	}

	void UpdateView()
	{
		if(Script)
		{
			UIEventListener.Get(Script.m_Close).onClick = delegate(GameObject o)
			{
				MapFrame frame = Mgr.UI.GetFrame(FrameID.MAP_FRAME) as MapFrame;
				frame.OnSetTrigger(true);
				DeActive();
			};

			UIEventListener.Get(Script.m_Enter).onClick = delegate(GameObject o)
			{
				DeActive();
				Mgr.Prop.WorldMap.SetPassID(PassID);
				Mgr.UI.Active(FrameID.SELHERO_FRAME, null);
			};
		}
	}

	public override void RefreshView()
	{
		if(Script)
		{
			// An unchanged ID keeps the objects already built.
			if(Mgr.Prop.WorldMap.PassID == PassID)
			{
				return;
			}
			PassID = Mgr.Prop.WorldMap.PassID;
			OnClear();
			CData_EctypeCfg_Element cfg = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(PassID);
			Script.m_Label_Title.text = cfg.m_EctypName;
			Script.m_Label_Descript.text = cfg.m_EctypeGroupDescript;
			// Extra reward entries use fixed numeric keys, and each is added only when its amount
			// is positive.
			Dictionary<int, int> _additionalDictionary = new Dictionary<int, int>();
			if(cfg.m_ExpAward > 0)
			{
				_additionalDictionary.Add(57, cfg.m_ExpAward);
			}
			if(cfg.m_CoinReward > 0)
			{
				_additionalDictionary.Add(51, cfg.m_CoinReward);
			}
			if(cfg.m_DiamondReward > 0)
			{
				_additionalDictionary.Add(50, cfg.m_DiamondReward);
			}
			if(cfg.m_MedalReward > 0)
			{
				_additionalDictionary.Add(55, cfg.m_MedalReward);
			}
			if(cfg.m_BrandReward > 0)
			{
				_additionalDictionary.Add(53, cfg.m_BrandReward);
			}

			// These templates are passed to LoadGoods and destroyed once both calls have used
			// them.
			GameObject monsterhead = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_MonsterHead, null);
			monsterhead.AddComponent<UIMonsterhead>();
			GameObject equippro = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon,null);
			equippro.AddComponent<UIEquipPro>();

			// The last entry of the monster config picks the lineup, so an empty array throws
			// here.
			int monsterindex = cfg.m_MonsterCfg[cfg.m_MonsterCfg.Length - 1];
			CData_EctypeMonster_Element monstercfg = CData_EctypeMonster.GetInstance().GetValue_ByIndex(monsterindex);
			enemylineupList = BaseGenerate.LoadGoods(monstercfg.m_EnumAttr,null,120.0f,Script.m_EnemyLineup.transform,monsterhead,DescTipType.Monster);

			itemList = BaseGenerate.LoadGoods(cfg.m_EctypeAward,_additionalDictionary,100.0f,Script.m_RewardItem.transform,equippro,DescTipType.Item);
			
			Object.Destroy(monsterhead);
			Object.Destroy(equippro);
		}
	}

	/// <summary>
	/// Destroys the generated objects and empties both lists so the next build starts clean.
	/// </summary>
	void OnClear()
	{
		for(int i = 0; i < itemList.Count; i++)
		{
			Object.Destroy(itemList[i]);
		}
		for(int k = 0; k < enemylineupList.Count; k++)
		{
			Object.Destroy(enemylineupList[k]);
		}
		itemList.Clear();
		enemylineupList.Clear();
	}
}
