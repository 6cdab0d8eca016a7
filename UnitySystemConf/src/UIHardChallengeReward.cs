/*
 * Lays out a row of reward icons for a pass, either in its own panel or inside another panel's
 * container through the public ShowReward. Currency rewards from the pass config come first, then
 * the item list from the current battle's begin data, and each icon pops in with a staggered scale
 * tween. The first icon is drawn larger and gets a get-item effect. Created icons and effects are
 * kept in lists that DestroyEffect empties; DeActive calls it, and other panels call it directly.
 * When shown as its own panel, the dark background ignores clicks for two seconds and afterwards
 * closes the panel on click.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using Game;

class UIHardChallengeReward : UIBasePanel
{
	private UI_HardChallengeRewardUI m_UIInfo;
	private int m_PassID;

    /// <summary>
    /// The widget the get-item effect is ordered in front of. RefreshView sets it to this panel's
    /// sprite, while callers that use ShowReward directly set their own first.
    /// </summary>
    public UIWidget m_ItemGetEffectRender;

	private List<GameObject> m_itemIcon = new List<GameObject>();
	/// <summary>
	/// Maps each currency item ID to the amount shown; it is rebuilt on every ShowReward call.
	/// </summary>
	private Dictionary<int,int> m_GoldDic = new Dictionary<int, int>();
	/// <summary>
	/// The first icon laid out, which the get-item effect is positioned on.
	/// </summary>
	private GameObject m_firstItem;

    private string m_titleEffectName = "common_ui_FirstWinRewardText";
    private string m_getEffectName = "common_ui_SpeItemGet";
	private List<GameObject> m_Effect = new List<GameObject>();

	private float m_curTime;
	private float m_delayTime = 2.0f;
	private bool beRefresh;

    /// <summary>
    /// Multiplier on the diamond reward; it goes back to 1 after use, so a caller must set it again
    /// before each ShowReward.
    /// </summary>
    public int m_BloodTimes = 1;

	public UIHardChallengeReward(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
		:base(id, resName, impower)
	{	}


	public override void Active(object arg)
	{
		m_PassID = (int)arg;
		base.Active(arg);
	}


	protected override void ActiveComplete()
	{
		base.ActiveComplete();
	}


	protected override void InitView()
	{
		base.InitView();

		m_UIInfo = FrameObj.GetComponent<UI_HardChallengeRewardUI>();
		UIEventListener.Get(m_UIInfo.m_Sprite_RewardBgBlack.gameObject).onClick = ClosedView;
	}
	
	private void ClosedView(GameObject go)
	{
		DeActive();
	}

	public override void DeActive()
	{
		base.DeActive();

		DestroyEffect();

		EctypeEliteAchieveWin elite = Mgr.UI.GetPanel<EctypeEliteAchieveWin>(FrameID.FRAME_ECTYPEELITEACHIEVEWIN);
		// Closing this panel lets an active elite achievement panel show its next button.
		if(elite.Actived)
		   elite.ShowNextButton();
	}


	public void DestroyEffect()
	{
		m_GoldDic.Clear();

		foreach(GameObject item in m_Effect)
		{
			UnityEngine.Object.Destroy(item);
		}
		m_Effect.Clear();

		foreach(GameObject item in m_itemIcon)
		{
			UnityEngine.Object.Destroy(item);
		}
		m_itemIcon.Clear();
		m_firstItem = null;
	}

	
	public override void RefreshView()
	{
		base.RefreshView();

		m_curTime = 0;
		beRefresh = true;

        m_ItemGetEffectRender = m_UIInfo.m_Sprite_RewardItemBG1;

		// The background collider stays off until Update turns it back on after m_delayTime, so an
		// early click cannot close the rewards mid-animation.
		m_UIInfo.m_Sprite_RewardBgBlack.GetComponent<BoxCollider>().enabled = false;
        Game.ResourceManager.Instance.AddTaskLoad(m_titleEffectName, CreaateTitleEffect);

		ShowReward(m_PassID,m_UIInfo.m_RewardItemPos);
	}

	public void ShowReward(int m_PassID, GameObject parent)
	{
		// 黄金
		// 钻石
		// 勋章
		// 军工

		GameObject parent2 = new GameObject("pos");
		// A new container made on each call holds the row, so the whole row can be shifted as one
		// block once the icon count is known.
		parent2.transform.parent = parent.transform;
		parent2.transform.localPosition = Vector3.zero;
		parent2.transform.localScale = Vector3.one;

		CData_EctypeCfg_Element ele = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(m_PassID);
		m_GoldDic.Clear();
        if (ele.m_CoinReward > 0)
        {
            m_GoldDic.Add(51, ele.m_CoinReward);
        }
        if (ele.m_DiamondReward > 0)
        {
            // The multiplier applies only when there is a diamond reward, and it is reset only in
            // that case.
            m_GoldDic.Add(50, ele.m_DiamondReward * m_BloodTimes);
            m_BloodTimes = 1;
        }
        if (ele.m_MedalReward > 0)
        {
            m_GoldDic.Add(55, ele.m_MedalReward);
        }
        if (ele.m_BrandReward > 0)
        {
            m_GoldDic.Add(54, ele.m_BrandReward);
        }

		bool bFirstIcon = true;
		int i = 0;
		foreach(var num in m_GoldDic.Keys)
		{
			GameObject obj =  UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon,parent2);
			m_itemIcon.Add(obj);
			// Icons after the first sit at i*100+10 across and 10 down; for three icons that gives
			// x positions 0, 110 and 210.
			if(i == 0)
			{
				obj.transform.localPosition = Vector3.zero;
			}
			else
			{
				obj.transform.localPosition = new Vector3(i  * 100 + 10, -10, 0);
			}
			obj.name = num.ToString();
			UIEquipPro pro = obj.AddComponent<UIEquipPro>();
			pro.SetItemPro(num);
			pro.ShowNum(m_GoldDic[num]);
			
			// Pressing an icon is handled by the battle win frame's IconPress.
			UIEventListener.Get(obj).onPress = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).IconPress;
			
			TweenScale tween = obj.AddComponent<TweenScale>();
			obj.transform.localScale = Vector3.zero;
			tween.from = Vector3.zero;
			if(bFirstIcon)
			{
				bFirstIcon = false;
				tween.to = Vector3.one * 1.2f;
				m_firstItem = obj;

                Game.ResourceManager.Instance.AddTaskLoad(m_getEffectName, CreaateGetEffect);
			}
			else
			{
				tween.to = Vector3.one;
			}
			tween.duration = 0.2f;
			// Each icon starts 0.1 seconds after the one before it, so the row pops in from left
			// to right.
			tween.delay = 0.1f * i;
			++i;
		}
		
		
		// 道具
		
		AwardItemInfoWrap[] itemInfos = SystemGlobal.m_battleAtt.m_BattleBeginWrap.m_itemInfo;
		// The item loop keeps using the same counter i, so items continue the currency row.
		for (int j = 0; j < itemInfos.Length; j++)
		{
			int id = (int)itemInfos[j].m_uiItemID;
			int num = (int)itemInfos[j].m_uiItemNum;
			
			GameObject obj =  UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, parent2);
			m_itemIcon.Add(obj);
			if (i == 0)
			{
				obj.transform.localPosition = Vector3.zero;
			}
			else
			{
				obj.transform.localPosition = new Vector3(i * 100 + 10, -10, 0);
			}
			obj.name = id.ToString();
			UIEquipPro pro = obj.AddComponent<UIEquipPro>();
			pro.SetItemPro(id);
			pro.ShowNum(num);
			pro.itemNumber = num;

            UIEventListener.Get(obj).onPress = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).IconPress;

			TweenScale tween = obj.AddComponent<TweenScale>();
			obj.transform.localScale = Vector3.zero;
			tween.from = Vector3.zero;

			if(bFirstIcon)
			{
				bFirstIcon = false;
				tween.to = Vector3.one * 1.2f;
				m_firstItem = obj;
                Game.ResourceManager.Instance.AddTaskLoad(m_getEffectName, CreaateGetEffect);
			}
			else
			{
				tween.to = Vector3.one;
			}
			tween.duration = 0.2f;
			tween.delay = 0.1f * i;
			++i;
		}
		// The container moves left 50 units per icon to roughly centre the row; with three icons
		// it sits at x 150.
		parent2.transform.localPosition = new Vector3(300 - i * 50, 0, 0);
	}

    private void CreaateTitleEffect(UnityEngine.Object obj)
	{
        if (!obj)
            return;

		GameObject ef = UnityEngine.Object.Instantiate(obj) as GameObject;
		ef.transform.parent = m_UIInfo.m_RewardTitleEffPos.transform;
		ef.transform.localPosition = Vector3.zero;
		ChangeRenderQueue.SetGoBeforeTarget(ef, m_UIInfo.m_Sprite_RewardItemBG1);
		m_Effect.Add(ef);
	}

    private void CreaateGetEffect(UnityEngine.Object obj)
	{
        if (!obj)
            return;

        GameObject ef = UnityEngine.Object.Instantiate(obj) as GameObject;
		// The effect goes under the same container as the first icon and takes that icon's world
		// position.
		ef.transform.parent = m_firstItem.transform.parent;
		ef.transform.position = m_firstItem.transform.position;
        ChangeRenderQueue.SetGoBeforeTarget(ef, m_ItemGetEffectRender);
		m_Effect.Add(ef);
	}
	

	public override void Update()
	{
		base.Update();

		if (beRefresh)
		{
			// Counts up once per refresh; when the count reaches m_delayTime, the click-to-close
			// collider is turned on and timing stops.
			if (m_curTime < m_delayTime)
			{
				m_curTime += Time.deltaTime;
				if (m_curTime >= m_delayTime)
				{
					m_UIInfo.m_Sprite_RewardBgBlack.GetComponent<BoxCollider>().enabled = true;
					beRefresh = false;
				}
			}
		}
	}
}
