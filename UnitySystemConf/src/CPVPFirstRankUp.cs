/*
 * Shows the popup for a new best PvP rank. Active takes the new rank as a boxed ushort.
 * ActiveComplete plays the open tween and a sound, then ShowUI records the rank as the historical
 * best, prints how many places were gained, builds one icon per reward in dicItems and loads a
 * reward effect. Callers must fill dicItems before each activation, because ShowUI empties it
 * after use.
 */
using Game;
using System.Collections.Generic;
using UnityEngine;

internal class CPVPFirstRankUp : UIBasePanel
{
    public UI_PVPFirstRankUpUI m_UIInfo;

    private string strEffect = "common_ui_pvpmorehero_RewardShow";
    private GameObject EffectObj = null;

    /// <summary>
    /// Reward item id mapped to count; key 0 is skipped.
    /// </summary>
    public Dictionary<int, int> dicItems = new Dictionary<int, int>();
    private List<GameObject> listItemObj = new List<GameObject>();

    public int nGetDiamond = 0;

    /// <summary>
    /// Rank passed to Active, also sent with the share text.
    /// </summary>
    public ushort usRankTemp = 0;
    public CPVPFirstRankUp(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    public override void Active(object arg)
    {
        // The cast unboxes, so arg must be a boxed ushort; any other type throws
        // InvalidCastException.
        usRankTemp = (ushort)arg;
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        TweenScale mTween = m_UIInfo.GetComponent<TweenScale>();
        if (mTween != null)
        {
            mTween.ResetToBeginning();
            mTween.PlayForward();
        }

        MusicPlayer.StartPlayMusic("Sounds/UI/openbox", false, 1f, true);

        ShowUI();
    }

    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_PVPFirstRankUpUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = OnBtnClose;
        //分享按钮
        CData_ParameterConfig_Element mParamConfig = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareSettingOpen");
        if (!mParamConfig.GetError())
        {
            // Share shows when ShareSettingOpen parses to non-zero and bIosReview is false;
            // int.Parse throws on a non-numeric value.
            m_UIInfo.m_Button_Share.SetActive((int.Parse(mParamConfig.m_Value)) != 0 && !InitServerConfig.bIosReview);
        }
        UIEventListener.Get(m_UIInfo.m_Button_Share).onClick = OnShare;
    }

    void OnShare(GameObject go)
    {
        GameAllEx.Instance.GetShareText(30006, usRankTemp, 0);
    }

    void OnBtnClose(GameObject go)
    {
        DeActive();
    }

    private void ShowUI()
    {
        {
            int usUp = 0;
            // Stores the new rank as the best before the gain is computed. An old value of 0
            // counts as 10000, so rank 250 shows 9750, while an old 400 to a new 250 shows 150.
            ushort usRankOld = UnitySystemConf.SystemData.m_usPVPHistoryMaxRank;
            UnitySystemConf.SystemData.m_usPVPHistoryMaxRank = usRankTemp;
            if (usRankOld == 0)
            {
                usUp = 10000 - usRankTemp;
            }
            else
            {
                usUp = usRankOld - usRankTemp;
            }
            m_UIInfo.m_Label_PVPRank.text = usRankTemp.ToString();
            m_UIInfo.m_Label_UpPVPRank.text = usUp.ToString();
        }

        //物品
        foreach (GameObject go in listItemObj)
        {
            // Icons from a previous showing are destroyed before new ones are built.
            UnityEngine.Object.Destroy(go);
        }
        listItemObj.Clear();

        int _num = 0;
        foreach (KeyValuePair<int, int> _pair in dicItems)
        {
            if (_pair.Key == 0)
            {
                continue;
            }
            float _scale = 0.6f;
            GameObject _icn = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
            _icn.transform.parent = m_UIInfo.m_RewardIconPos.transform;
            // Icons sit 72 units apart at 0.6 scale.
            _icn.transform.localPosition = new Vector3(72 * _num, 0, 0);
            _icn.transform.localScale = Vector3.one * _scale;
            _icn.SetActive(true);
            _icn.AddComponent<UIEquipPro>().SetItemPro(_pair.Key);
            _icn.GetComponent<UIEquipPro>().ShowNum(_pair.Value, true);
            UIEventListener.Get(_icn).onPress = IconPress;
            listItemObj.Add(_icn);
            _num++;
        }
        dicItems.Clear();

        PlayEffect();
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, false);
        }
        else
        {
            ShowTip.Instance.Close();
        }

    }

    private void PlayEffect()
    {
        // Destroying the old effect first keeps only one effect at a time; the new one loads
        // asynchronously and appears in PlayEffStart.
        UnityEngine.Object.Destroy(EffectObj);
        EffectObj = null;
        if (EffectObj == null)
        {
            ResourceManager.Instance.AddTaskLoad(strEffect, new System.Action<UnityEngine.Object>(PlayEffStart));
        }
    }

    private void PlayEffStart(UnityEngine.Object obj)
    {
        if (null == obj)
        {
            ILog.Debug("Load Model " + strEffect + " failed!");
            return;
        }
        EffectObj = UnityEngine.Object.Instantiate(obj, m_UIInfo.m_GameObject_effpos.transform.position, Quaternion.identity) as GameObject;
        // Render order is set to draw before the gained-rank label.
        ChangeRenderQueue.SetGoBeforeTarget(EffectObj, m_UIInfo.m_Label_UpPVPRank);
        EffectObj.transform.parent = m_UIInfo.m_GameObject_effpos.transform;
    }
}
