/*
 * Shared popup that offers yesterday's crusade progress reward for a price shown beside its
 * original price. Create spawns the prefab under the UI root, wires the close and buy buttons and
 * calls Show. Show reads the row for SystemGlobal.m_activity.m_YesterdayProgress from
 * CData_EctypeCrusadeReward to fill the two prices, the currency icon and the reward item. Buying
 * sends MSG_RECEIVE_CRUSADE_PROGRESS_AWARD_REQ and closes the popup, and OnDisCountBuyRet marks
 * the purchase done and refreshes SpringHunting. Closing destroys the popup object, so Create must
 * run again before the popup can be shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class DisCountBuyConfirmUI
{
    private GameObject m_discountBytConfirm;
    private UI_DiscountBuyConfirmUI m_uidiscountBytConfirm;

    /// <summary>
    /// Created on the first GetInstance call and reused after that.
    /// </summary>
    private static DisCountBuyConfirmUI m_Instance;
    static Dictionary<string, int> km;
    
    public DisCountBuyConfirmUI()
    {
       
    }

    public static DisCountBuyConfirmUI GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new DisCountBuyConfirmUI();
        }
        return m_Instance;
    }

    public void Create()
    {
        m_discountBytConfirm = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_DiscountBuyConfirm, Mgr.UI.Root.gameObject);
        // When the prefab or its UI component is missing, the method returns without wiring
        // buttons or calling Show.
        if (null == m_discountBytConfirm) 
        {
            return;
        }
        m_uidiscountBytConfirm = m_discountBytConfirm.GetComponent<UI_DiscountBuyConfirmUI>();
        if (null == m_uidiscountBytConfirm)
        {
            return;
        }

        UIEventListener.Get(m_uidiscountBytConfirm.m_Button_close).onClick = OnCloseDsicountByConfirmClicked;
        UIEventListener.Get(m_uidiscountBytConfirm.m_Button_DiscountBuy).onClick = OnDiscountBuyClicked;

        Show();
    }

    public void Show()
    {
        //没有打过活动,不显示购买降价奖励界面
        if (SystemGlobal.m_activity.m_YesterdayProgress == 0)
        {
            return;
        }

        CData_EctypeCrusadeReward_Element actProgressHisData = CData_EctypeCrusadeReward.GetInstance().GetValue_ByIndexID(SystemGlobal.m_activity.m_YesterdayProgress);
        if (actProgressHisData.GetError())
        {
            return;
        }

        int needMoney = 0;
        int oiginMoney = 0;
        int showItem = 0;
        // The currency is chosen in this order: diamond when m_NeedDiamond is set (using the fixed
        // item id 50), else the first coin type, else the second. If none is set, both prices show
        // 0 and the icons are left unchanged.
        if (actProgressHisData.m_NeedDiamond != 0)
        {
            showItem = 50;
            needMoney = actProgressHisData.m_NeedDiamond;
            oiginMoney = actProgressHisData.m_ShowDiamond;
        }
        else if (actProgressHisData.m_NeedCoin1 != 0)
        {
            showItem = actProgressHisData.m_NeedCoin1;
            needMoney = actProgressHisData.m_NeedCoinNum1;
            oiginMoney = actProgressHisData.m_ShowCoinNum1;
        }
        else if (actProgressHisData.m_NeedCoin2 != 0)
        {
            showItem = actProgressHisData.m_NeedCoin2;
            needMoney = actProgressHisData.m_NeedCoinNum2;
            oiginMoney = actProgressHisData.m_ShowCoinNum2;
        }

        m_uidiscountBytConfirm.m_Label_OriPriceNum.text = oiginMoney.ToString();
        m_uidiscountBytConfirm.m_Label_CurPriceNum.text = needMoney.ToString();

        if (showItem > 0)
        {
            CData_Item_Element itemData = CData_Item.GetInstance().GetValue_ByItemID(showItem);
            if (!itemData.GetError())
            {
                int width = 0;
                int height = 0;
                string icon = string.Empty;
                
                // Maps the item's icon name to a sprite name and pixel size. An unknown icon gives
                // an empty sprite name and a 0 by 0 size.
                switch (itemData.m_Icon)
                {
                    case "item50":  // 钻石
                        icon = "item_diamond";
                        width = 52;
                        height = 44;
                        break;
                    case "item51":  // 金币
                        icon = "item_gold";
                        width = 40;
                        height = 40;
                        break;
                    case "item53":  // 荣耀值
                        icon = "item_pvpcurrency";
                        width = 40;
                        height = 40;
                        break;
                    case "item54":  // 圣火值
                        icon = "item_springcurrency";
                        width = 60;
                        height = 60;
                        break;
                    default:
                        break;
                }
                m_uidiscountBytConfirm.m_Sprite_CurPriceIcon.spriteName = icon;
                m_uidiscountBytConfirm.m_Sprite_CurPriceIcon.SetDimensions(width, height);
                m_uidiscountBytConfirm.m_Sprite_OriPriceIcon.spriteName = icon;
                m_uidiscountBytConfirm.m_Sprite_OriPriceIcon.SetDimensions(width, height);
            }
        }
        
        
        // The reward icon is spawned under m_DiscountBuyItemPos at its origin and unit scale.
        GameObject discountBuyItemObj  = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_uidiscountBytConfirm.m_DiscountBuyItemPos.gameObject);
        discountBuyItemObj.transform.localPosition = Vector3.zero;
        discountBuyItemObj.transform.localScale = Vector3.one;

        UIEquipPro discountBuyItemObjScript = discountBuyItemObj.AddComponent<UIEquipPro>();
        if (discountBuyItemObjScript)
        {
            int idx = SystemGlobal.m_activity.m_YesterdayProgress;
            // Looks up the same progress row again to fill the reward item and count.
            CData_EctypeCrusadeReward_Element actProgressData = CData_EctypeCrusadeReward.GetInstance().GetValue_ByIndexID(idx);
            if (actProgressData.GetError())
            {
                return;
            }
            discountBuyItemObjScript.SetItemPro(actProgressData.m_RewardItem);
            discountBuyItemObjScript.ShowNum(actProgressData.m_RewardItemNum, true);

            CData_Item_Element itemData = CData_Item.GetInstance().GetValue_ByItemID(actProgressData.m_RewardItem);
            if (itemData.GetError())
            {
                return;
            }

			// Disabling the collider keeps the reward icon from reacting to taps in this popup.
			BoxCollider bc = discountBuyItemObj.GetComponent<BoxCollider>();
			if (bc)
			{
				bc.enabled = false;
			}

            m_uidiscountBytConfirm.m_Label_DiscountBuyItemName.text = itemData.m_ItemName;
        }
        // The icon is activated only when every lookup above succeeds. An early return leaves it
        // inactive.
        discountBuyItemObj.SetActive(true);
        
    }

    public void OnCloseDsicountByConfirmClicked(GameObject go)
    {
        m_discountBytConfirm.SetActive(false);
        UnityEngine.Object.Destroy(m_discountBytConfirm);
		// Setting the reference to null makes any later Show or close use a fresh object from
		// Create.
		m_discountBytConfirm = null;
    }

    public void OnDisCountBuyRet()
    {
        // A nonzero flag makes OnDiscountBuyClicked ignore later taps.
        SystemGlobal.m_activity.m_ucIsBuyYdayCursadeReward = 1;

        SpringHunting springHunting = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING);
        if (null != springHunting)
        {
            springHunting.RefreshView();
        }
    }

    public void OnDiscountBuyClicked(GameObject go)
    {
        // If yesterday's reward was already bought, the tap is ignored.
        if (SystemGlobal.m_activity.m_ucIsBuyYdayCursadeReward > 0)
        {
            return;
        }

        C2SMsgReceiveCrusadeProgressAward_Req c2sMsgReceiveCrusadeProgressAward = new C2SMsgReceiveCrusadeProgressAward_Req();
        
        CData_EctypeCrusadeReward_Element actProgressHisData = CData_EctypeCrusadeReward.GetInstance().GetValue_ByIndexID(SystemGlobal.m_activity.m_YesterdayProgress);
        if (actProgressHisData.GetError())
        {
            return;
        }
        
        // The request names yesterday's progress index as the award index.
        c2sMsgReceiveCrusadeProgressAward.m_ucAwardIndex = SystemGlobal.m_activity.m_YesterdayProgress;
        c2sMsgReceiveCrusadeProgressAward.m_ucAwardType = 2;
        object[] param = new object[] { c2sMsgReceiveCrusadeProgressAward };
        AppInvoker.CallServer((ushort)MSG_MACRO.MSG_RECEIVE_CRUSADE_PROGRESS_AWARD_REQ, param);

        // The popup closes right after sending, without waiting for the reply.
        OnCloseDsicountByConfirmClicked(null);
    }

	private void Update()
	{

	}
}
