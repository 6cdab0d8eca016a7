/*
 * Shows one recharge package, chosen by an integer passed to Active and used as a byte key into
 * SystemData.m_DicChargeInfo. ShowUI fills in the package name, the price in the current
 * language's currency and a row of reward icons. The recharge button asks the server for an order
 * for that key, then closes the panel. Nothing is updated when the key or its recharge text is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnitySystemConf;
using Game;
using Object = UnityEngine.Object;

/// <summary>
/// 充值礼包界面
/// </summary>
internal class CRechargeGift : UIBasePanel
{
    /// <summary>
    /// Static, so all instances share the component that the latest InitView found.
    /// </summary>
    public static UI_RechargeGiftUI m_UIinfo;    
    /// <summary>
    /// Keeps its previous value when Active gets null; a non-null argument must be a boxed int, or
    /// the unboxing cast throws.
    /// </summary>
    private int nSlk = 0;

    /// <summary>
    /// 展示礼品的物品obj列表
    /// </summary>
    private List<GameObject> ListGift = new List<GameObject>();
    private GameObject GiftObj;//充值奖励物品
    public CRechargeGift(FrameID id, Enum_PrefabName resName, eUIPrioType impower = default(eUIPrioType))
        : base(id, resName, impower)
    {

    }

    public override void Active(object arg)
    {
        if (arg != null)
        {
            nSlk = (int)arg;
        }
        base.Active(arg);
    }

    protected override void InitView()
    {
        m_UIinfo = FrameObj.GetComponent<UI_RechargeGiftUI>();
        UIEventListener.Get(m_UIinfo.m_Button_Close).onClick = Close;
        UIEventListener.Get(m_UIinfo.m_Button_Recharge).onClick = OnBtnRecharge;
    }


    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();

    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public void Close(GameObject go)
    {
        DeActive();
    }

    public void ShowUI()
    {
        // The (byte) cast truncates, so nSlk 300 looks up key 44.
        if (!UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey((byte)nSlk))
        {
            return;
        }

        UnitySystemConf.SystemData.ChargeInfo cChargeInfo = UnitySystemConf.SystemData.m_DicChargeInfo[(byte)nSlk];
        CData_RechargeText_Element recharge = CData_RechargeText.GetInstance().GetValue_ByTypeAndChargeID(cChargeInfo.m_ucType, cChargeInfo.m_ucChargeID);
        if (!recharge.GetError())
        {
            m_UIinfo.m_Label_Language.text = recharge.m_RechargeName;
            CData_LanguageChange_Element language = CData_LanguageChange.GetInstance().GetValue_ByLanguageID(CLanguage.m_CurLanguageID);
            if (!language.GetError())
            {
                m_UIinfo.m_Label_CardMoney.text = language.m_Money;
                // The price field is found by reflection by name: m_RMB_ plus the currency text.
                // Its value is read as an int in hundredths, so 648 shows as 6.48. With no such
                // field, the labels fall back to USD and m_iCash / 100.
                string name = "m_RMB_" + language.m_Money;
                FieldInfo info = recharge.GetType().GetField(name);
                if (info != null)
                {
                    object rmb = info.GetValue(recharge);
                    if (rmb != null)
                    {
                        m_UIinfo.m_Label_moneynums.text = ((int)rmb / 100.0f).ToString();
                    }
                }
                else
                {
                     m_UIinfo.m_Label_CardMoney.text = "USD";
                    m_UIinfo.m_Label_moneynums.text = (cChargeInfo.m_iCash/100.0f).ToString();
                   
                }

            }
            // 首次充值返回物品列表
            Dictionary<int, int> m_RechargeFirstItemInfos = new Dictionary<int, int>();
            // On a missing present, the old icons and the row position stay unchanged.
            CData_Present_Element cCDaeraemt_Present = CData_Present.GetInstance().GetValue_ByItemId((int)cChargeInfo.m_uiFirstItemID);
            if (!cCDaeraemt_Present.GetError())
            {
                m_RechargeFirstItemInfos.Clear();
                // A nonzero base amount is listed first as item id 50; when it is present, a
                // present item with id 50 is skipped.
                if (cChargeInfo.m_iBase != 0)
                {
                    // A nonzero base amount is added first under key 50, so a present slot with id
                    // 50 is dropped by the duplicate checks below.
                    m_RechargeFirstItemInfos.Add(50, cChargeInfo.m_iBase);
                }
                if (!m_RechargeFirstItemInfos.ContainsKey(cCDaeraemt_Present.m_ItemID1))
                {
                    m_RechargeFirstItemInfos.Add(cCDaeraemt_Present.m_ItemID1, cCDaeraemt_Present.m_ItemNums1);
                }
                if (!m_RechargeFirstItemInfos.ContainsKey(cCDaeraemt_Present.m_ItemID2))
                {
                    m_RechargeFirstItemInfos.Add(cCDaeraemt_Present.m_ItemID2, cCDaeraemt_Present.m_ItemNums2);
                }

                if (!m_RechargeFirstItemInfos.ContainsKey(cCDaeraemt_Present.m_ItemID3))
                {
                    m_RechargeFirstItemInfos.Add(cCDaeraemt_Present.m_ItemID3, cCDaeraemt_Present.m_ItemNums3);
                }

                if (!m_RechargeFirstItemInfos.ContainsKey(cCDaeraemt_Present.m_ItemID4))
                {
                    m_RechargeFirstItemInfos.Add(cCDaeraemt_Present.m_ItemID4, cCDaeraemt_Present.m_ItemNums4);
                }

                if (!m_RechargeFirstItemInfos.ContainsKey(cCDaeraemt_Present.m_ItemID5))
                {
                    m_RechargeFirstItemInfos.Add(cCDaeraemt_Present.m_ItemID5, cCDaeraemt_Present.m_ItemNums5);
                }

                // The old icons are destroyed first so that repeated ShowUI calls do not stack
                // them.
                foreach (var item in ListGift)
                {
                    Object.Destroy(item);
                }
                ListGift.Clear();
                // 创建物品
                int num = 0;
                foreach (KeyValuePair<int, int> kv in m_RechargeFirstItemInfos)
                {
                    // Id 0 is skipped without advancing num, so the icons sit at local x 0, 100,
                    // 200 and so on.
                    if (kv.Key == 0)
                    {
                        continue;
                    }
                    float scale = 1f;
                    // 创建物品
                    GameObject zIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
                    zIcon.transform.parent = m_UIinfo.m_Buttonpos.transform;
                    zIcon.transform.localPosition = new Vector3(100 * num, 0, 0);

                    zIcon.transform.localScale = Vector3.one * scale;

                    zIcon.transform.FindChild("m_name").gameObject.SetActive(true);
                    zIcon.transform.FindChild("qualityeffect").gameObject.SetActive(true);
                    zIcon.SetActive(true);
                    ListGift.Add(zIcon);
                    zIcon.AddComponent<UIEquipPro>().SetItemPro(kv.Key);

                    zIcon.GetComponent<UIEquipPro>().ShowNum(kv.Value, true);
                    zIcon.transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(kv.Key).m_ItemName;
                    zIcon.transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(kv.Key).m_Quality.ToString();
                    UIEventListener.Get(zIcon).onPress = IconPress;

                    num++;
                }

                // Centers the row by shifting its parent: a count of 4 gives x = -(4-2)/2*100 =
                // -100. Count is the dictionary size, so a key 0 entry is counted even though it
                // has no icon.
                int count = m_RechargeFirstItemInfos.Count;
                float nPos = -(float)(count - 2) / 2.0f * 100;
                m_UIinfo.m_Buttonpos.transform.localPosition = new Vector3(nPos, 31, 0);
            }
        }     
    }
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, true);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    private void OnBtnRecharge(GameObject go)
    {
        // The order request is sent only for a known key, but the panel deactivates either way.
        if (UnitySystemConf.SystemData.m_DicChargeInfo.ContainsKey((byte)nSlk))
        {
            ILog.Warn("CRechargeVip OnBtnChoose.....................2");
            CSMsgRequestGetOrder csMsg = new CSMsgRequestGetOrder();
            csMsg.m_ucChargeID = (byte)nSlk;
            object[] param_vals = { csMsg };
            AppInvoker.CallServer((ushort)PacketDefine.ECMD_MSG_GET_RECHARGE_ORDER, param_vals);
            ILog.Warn("CRechargeVip OnBtnChoose.....................3");
        }


        DeActive();
    }
}
