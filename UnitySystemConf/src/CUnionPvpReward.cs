/*
 * Shows the union battle point rewards as a two-column grid of rows cloned from a hidden template,
 * and sends a claim request when a row's button is clicked. Active reads the current score and the
 * claim flags from SystemData. InitView attaches the row component to the template, and
 * RefreshView clones one row per reward entry. A claim click sends the row's reward key to the
 * server. ReceiveUnionPvpRewardGet then sets the matching flag bit, stores it back into SystemData
 * and updates only that row.
 */
using System.Collections.Generic;
using UnityEngine;

class CUnionPvpReward : UIBasePanel
{
    /// <summary>
    /// Holds the widget references for one reward row; InitView fills them on the template, and
    /// InitRewardInfo reads them from each clone with GetComponent.
    /// </summary>
    public class CUnionPvpRewardInfo : MonoBehaviour
    {
        //背景Sprite
        public UISprite m_Sprite_InfoBg;
        //物品信息
        public GameObject m_GameObject_ItemInfo;
        public GameObject m_RewardItemPos;
        public GameObject m_GetItemGroup;
        //完成标识Sprite
        public UISprite m_Sprite_Complete;
        //领取按钮
        public GameObject m_ButtonGet;
        //按钮背景Sprite
        public UISprite m_Background_ButtonGet;
        //按钮Label
         public UILabel m_Label_ButtonGet;
	//奖励要求名称
	 public GameObject m_InfoName;
	 //奖励要求积分数
	 public UILabel m_Label_InfoName;
        public List<GameObject> m_itemIcon = new List<GameObject>();
    }
	public UI_UnionPvPRewardUI m_UIInfo;
	public uint m_curScore; //玩家当前的工会战积分
	/// <summary>
	/// Claim flags, where the row at enumeration position serial uses bit serial + 16; for example,
	/// the third row (serial 2) reads bit 18.
	/// </summary>
	public uint m_flagBit;
	/// <summary>
	/// Rows keyed by reward ID; RefreshRewardGetInfo recomputes serial from this dictionary's
	/// enumeration order to find a row's flag bit.
	/// </summary>
	private Dictionary<int, CUnionPvpRewardInfo> m_rewardObj = new Dictionary<int, CUnionPvpRewardInfo>();
    public CUnionPvpReward(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default):base(id, resName, impower)
    {

    }

    public override void Active(object arg)
    {
	// The score is the base points plus the extra points; each claim button later compares its
	// requirement against this sum.
	m_curScore = UnitySystemConf.SystemData.m_UnionPVPInfo.m_uiBasePoint + (uint)UnitySystemConf.SystemData.m_UnionPVPInfo.m_iExtraPoint;
	m_flagBit = UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag;
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();
	// Every cloned row is destroyed and the map emptied, so the next RefreshView builds the grid
	// again from scratch.
	foreach (KeyValuePair<int, CUnionPvpRewardInfo> info in m_rewardObj)
	{
		GameObject.Destroy(info.Value.gameObject);
	}
	m_rewardObj.Clear();
    }

    #region override InitView
    private void OnBtnClickClose(GameObject go)
    {
        DeActive();
	// RefreshView closes the resource bar, so closing this panel brings it back, then refreshes
	// the reward red dot on the union PvP panel if that panel is open.
	Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR,null, true);
	if(Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).actived)
	{
		Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).RefUnionRewardRed();
	}
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete(); 
        

    }

    protected override void InitView()
    {
        base.InitView();
	m_UIInfo = FrameObj.GetComponent<UI_UnionPvPRewardUI>();

        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnBtnClickClose;
	//init预设 不显示
	CUnionPvpRewardInfo item_pre = m_UIInfo.m_RewardInfo.AddComponent<CUnionPvpRewardInfo>();

	// These widget references come from UI_UnionPvPRewardUI, and the template itself stays hidden;
	// InitRewardInfo relies on this component being present on every clone.
	item_pre.m_Background_ButtonGet = m_UIInfo.m_Background_ButtonGet;
	item_pre.m_ButtonGet = m_UIInfo.m_ButtonGet;
	item_pre.m_GameObject_ItemInfo = m_UIInfo.m_GameObject_ItemInfo;
	item_pre.m_GetItemGroup = m_UIInfo.m_GetItemGroup;
	item_pre.m_InfoName = m_UIInfo.m_InfoName;
	item_pre.m_Label_ButtonGet = m_UIInfo.m_Label_ButtonGet;
	item_pre.m_Label_InfoName = m_UIInfo.m_Label_InfoName;
	item_pre.m_RewardItemPos = m_UIInfo.m_RewardItemPos;
	item_pre.m_Sprite_Complete = m_UIInfo.m_Sprite_Complete;
	item_pre.m_Sprite_InfoBg = m_UIInfo.m_Sprite_InfoBg;
	if(item_pre.gameObject.activeSelf)
	{
		item_pre.gameObject.SetActive(false);
	}
    }
#endregion
        private void InitRewardInfo()
	{
		Dictionary<int, CData_UnionBattlePointReward_Element> m_All = CData_UnionBattlePointReward.GetInstance().GetAll();

		int serial = 0;
		foreach (KeyValuePair<int, CData_UnionBattlePointReward_Element> d in m_All)
		{
			int rweardId = d.Value.m_RewardID;
			// If a row with this reward ID already exists, it is destroyed first so a repeated
			// refresh does not stack duplicate rows.
			if(m_rewardObj.ContainsKey(rweardId))
			{
				GameObject.Destroy(m_rewardObj[rweardId].gameObject);
				m_rewardObj.Remove(rweardId);
			}

			GameObject objItem = UnityEngine.Object.Instantiate(m_UIInfo.m_RewardInfo) as GameObject;
			objItem.transform.parent = m_UIInfo.m_RewardInfo.transform.parent;
			// Two columns 470 apart, each row 85 lower; serial 0 goes to (-235, 0), serial 1 to
			// (235, 0), serial 2 to (-235, -85) and serial 3 to (235, -85).
			objItem.transform.localPosition = new Vector3(470 * (serial % 2) - 235.0f,  - 85.0f * (serial / 2), 0);
            		objItem.transform.localScale = Vector3.one;
			objItem.SetActive(true);
			CUnionPvpRewardInfo info = objItem.GetComponent<CUnionPvpRewardInfo>();
			//<1> 
			info.m_Label_InfoName.text = d.Value.m_NeedUnionBattlePoint.ToString();//积分数
			//<2>
			bool isGet = CTools.Instance().GetBitFlag_UInt32 (m_flagBit, serial + 16);
			// A claimed row hides its button and shows the complete sprite, while an unclaimed row
			// does the reverse.
			if(info.m_ButtonGet.activeSelf == isGet)
			{
				info.m_ButtonGet.SetActive(!isGet);//finish系
			}
			if(info.m_Sprite_Complete.gameObject.activeSelf != isGet)//finish
			{
				info.m_Sprite_Complete.gameObject.SetActive(isGet);//finish
			}
			if(!isGet)
			{UIEventListener.Get(info.m_ButtonGet).onClick = OnBtnClick_GetReward;}//finish未领取绑定领取
			// The button is greyed only when the requirement exceeds the score, so a need of 500
			// with a score of 500 stays claimable.
			if(d.Value.m_NeedUnionBattlePoint > m_curScore)
			{
				//按钮显示灰色
				info.m_ButtonGet.GetComponent<UIButton>().isEnabled = false;
			}
			//<3>
			List<int> nums = new List<int>();
			// Each reward slot is an [id, count] pair, and slots with id 0 are skipped; nums ends
			// up as a flat id, count, id, count list.
			if(d.Value.m_RewardItem1[0] != 0)
			{
				nums.Add(d.Value.m_RewardItem1[0]);
				nums.Add(d.Value.m_RewardItem1[1]);
			}
			if(d.Value.m_RewardItem2[0] != 0)
			{
				nums.Add(d.Value.m_RewardItem2[0]);
				nums.Add(d.Value.m_RewardItem2[1]);
			}
			if(d.Value.m_RewardItem3[0] != 0)
			{
				nums.Add(d.Value.m_RewardItem3[0]);
				nums.Add(d.Value.m_RewardItem3[1]);
			}
			if(d.Value.m_RewardItem4[0] != 0)
			{
				nums.Add(d.Value.m_RewardItem4[0]);
				nums.Add(d.Value.m_RewardItem4[1]);
			}
			//奖励物品将物品循环加到下面的图片框中显示，注：最多4个
			for(int i=0; i<nums.Count; i+=2)
			{
				GameObject m_objItemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
				if(!m_objItemIcon.activeSelf)
				{
					m_objItemIcon.SetActive(true);
				}
				m_objItemIcon.transform.parent = info.m_RewardItemPos.transform;
				m_objItemIcon.transform.localScale = Vector3.one;
				// i steps by 2, so icons sit 100 apart: 0, 100, 200, 300.
				m_objItemIcon.transform.localPosition = new Vector3(50 * i,0,0);
				UIEquipPro ep = m_objItemIcon.AddComponent<UIEquipPro>();
				ep.SetItemPro(nums[i]);
				ep.ShowNum(nums[i+1], true);
				UIEventListener.Get(m_objItemIcon).onPress = OnBtnPress_ShowItem;
			}

			// The row is registered under its reward ID, which is also the key
			// OnBtnClick_GetReward sends.
			m_rewardObj.Add(rweardId, info);
			serial ++;
		}

	}
	private void OnBtnPress_ShowItem(GameObject go, bool bePress)
	{
		// Pressing shows the tip for the item ID stored on the icon's UIEquipPro, and releasing
		// closes it.
		if(bePress)
		{
		 ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
		}
		else
		{
		      ShowTip.Instance.Close();
		}

	}
      /*NETWORK*/
        private void OnBtnClick_GetReward(GameObject go)//finishi
	{
		int reward = 0;
		foreach (KeyValuePair<int, CUnionPvpRewardInfo> info in m_rewardObj)
		{
			// Finds the clicked row by comparing its button object; if no row matches, the reward
			// stays 0.
			if(go == info.Value.m_ButtonGet)
			{
				reward = info.Key;
				break;
			}
		}
		CSMsgReqGetGBPointReward reqGetMsg = new CSMsgReqGetGBPointReward();
		// The reward key is cast to byte to fill m_ucIndex.
		reqGetMsg.m_ucIndex = (byte)reward;
		object[] param = new object[] {reqGetMsg} ;
		AppInvoker.CallServer((int)MessageKind.ID_C2S_REQ_GROUP_BATTLE_POINT_REWARD, param);
	}

	public void ReceiveUnionPvpRewardGet(Packet stPacket)
	{
		CSMsgResGetGBPointReward rspGetMsg = (CSMsgResGetGBPointReward)PackUtil.Unpack (typeof(CSMsgResGetGBPointReward), stPacket);

		// The new flag is written both here and into SystemData, so reopening the panel through
		// Active sees the claim.
		m_flagBit = UnitySystemConf.SystemData.m_UnionInfo.m_uiBitFlag = CTools.Instance().SetBitFlag_UInt32(m_flagBit, rspGetMsg.m_ucIndex - 1 + 16);
		RefreshRewardGetInfo(rspGetMsg.m_ucIndex);
	}
	private void RefreshRewardGetInfo(int rewardId)
	{
		int serial = 0;
		foreach (KeyValuePair<int, CUnionPvpRewardInfo> info in m_rewardObj)
		{
			if(rewardId == info.Key)
			{
				// The serial is counted over every entry, not only the matching one, so the bit
				// index matches the row's grid position.
				bool isGet = CTools.Instance().GetBitFlag_UInt32 (m_flagBit, serial + 16);
				CUnionPvpRewardInfo pvpInfo = info.Value.GetComponent<CUnionPvpRewardInfo>();
				if(pvpInfo.m_ButtonGet.activeSelf == isGet)
				{
					pvpInfo.m_ButtonGet.SetActive(!isGet);//finish系
				}
				if(pvpInfo.m_Sprite_Complete.gameObject.activeSelf != isGet)//finish
				{
					pvpInfo.m_Sprite_Complete.gameObject.SetActive(isGet);//finish
				}
			}
			serial ++;
		}
	}
	public override void RefreshView()
	{
		base.RefreshView();
		//绑定数据显示
		InitRewardInfo();
		// InitRewardInfo must run before this line, and m_curScore must already have been set in
		// Active.
		m_UIInfo.m_Label_MyScoreNum.text = m_curScore.ToString();

		//隐藏资源侧边栏
		Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
		//非领奖时间隐藏"我的积分"
		m_UIInfo.m_GameObject_MyScore.SetActive( Mgr.UI.GetPanel<CUnionPVP>(FrameID.FRAME_UNITIONPVP).IsInActTime() );
	}
}
