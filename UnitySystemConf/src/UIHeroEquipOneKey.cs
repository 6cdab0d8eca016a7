/*
 * Works out which of a hero's equipment slots can be filled, by items already in the bag or by
 * crafting them from bag materials and gold, and sends the matching server requests. RefreshShow
 * resets the crafting list, then Show calls RefreshWearData, which copies the bag and checks each
 * wearable slot against it. Missing items are checked by the recursive ShowCanCompose and costed
 * by the recursive GetCompoundMaterial. Confirming sends a craft request first when anything must
 * be crafted, and the server's craft reply then triggers the wear request; otherwise the wear
 * request is sent directly.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

internal class UIHeroEquipOneKey : UIBasePanel
{
    /// <summary>
    /// Singleton reference, also overwritten by every constructor call, so the most recently built
    /// panel is the one Instance returns.
    /// </summary>
    private static UIHeroEquipOneKey _Script;
    public GameObject m_uiView;
    public UI_HeroEquipOnebuttonInfoUI m_UIInfo;
    private List<GameObject> m_ItemIcons = new List<GameObject>();
    /// <summary>
    /// Item ids to craft, built by RefreshWearData with each item's sub-components ahead of it;
    /// sent in reverse order by C2SOneKeyCompound.
    /// </summary>
    private List<UInt16> m_comItemId = new List<UInt16>();
    /// <summary>
    /// Sub-components found missing by ShowCanCompose for the slot being checked; cleared for every
    /// slot.
    /// </summary>
    private List<UInt16> m_needCompoundItem = new List<UInt16>();
    /// <summary>
    /// Working copy of bag counts with gold stored under key 51, reduced as each slot reserves an
    /// item or crafting materials.
    /// </summary>
    private Dictionary<int, int> m_ItemNum = new Dictionary<int, int>();
    /// <summary>
    /// Running totals for one recipe tree, shared by all recursive GetCompoundMaterial calls; key
    /// 51 must exist before the first call.
    /// </summary>
    private Dictionary<int, int> m_MaterialData = new Dictionary<int, int>();

    private UIHeroEquips m_UIHeroEquips;
    private int m_heroId;
    private int curGold;
    private int nIconCount;
    /// <summary>
    /// One flag per slot of UIHeroEquips.canWear; after RefreshWearData, true means the slot can be
    /// filled from stock or by crafting.
    /// </summary>
    public bool[] bWear;
    public UIHeroEquipOneKey(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _Script = this;

    }
    public override void Active(object arg)
    {
        // The argument must be a boxed int hero id, or the cast throws.
        this.m_heroId = (int)arg;
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        // Creat must run before RefreshShow, which reads m_uiView and m_UIInfo.
        Creat();
        base.ActiveComplete();
        RefreshShow();
    }
    public static UIHeroEquipOneKey Instance()
    {
        if (_Script == null)
        {
            _Script = new UIHeroEquipOneKey(FrameID.FRAME_HEROEQUIPONEKEY, Enum_PrefabName.UI_HeroEquipOnebuttonInfo);
        }
        return _Script;
    }
    public void RefreshShow()
    {
        // The list must be emptied before Show, because RefreshWearData only inserts into it.
        m_comItemId = new List<UInt16>();
        curGold = UnitySystemConf.SystemData.m_uiGold;
        Show();
        m_uiView.SetActive(true);
        Vector3 pos = m_uiView.transform.localPosition;
        // Sets z to -1000 while keeping the current x and y.
        m_uiView.transform.localPosition = new Vector3(pos.x, pos.y, -1000);
    }
    private void Creat()
    {
        // Binds the view and button handlers only the first time the panel is activated.
        if (!m_uiView)
        {
            m_uiView = FrameObj;
            m_UIInfo = m_uiView.GetComponent<UI_HeroEquipOnebuttonInfoUI>();
            UIEventListener.Get(m_UIInfo.m_Button_close).onClick = ClosedView;
            UIEventListener.Get(m_UIInfo.m_Button_Confirm).onClick = ComfirmWear;
            m_UIHeroEquips = UIHeroEquips.Instance();
        }
    }
    private void Show()
    {
        bWear = RefreshWearData();
        nIconCount = 0;
        int nGold = 0;
        // Only the first icon is created when there are none; later passes reuse pooled icons and
        // create one only when more are needed than exist.
        for (int i = 0; i < bWear.Length; i++)
        {
            if (bWear[i])
            {
                if (nIconCount >= m_ItemIcons.Count)
                {
                    GameObject itemIcon = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, m_UIInfo.m_ItemIcon_List);
                    itemIcon.AddComponent<UIEquipPro>();

                    m_ItemIcons.Add(itemIcon);
                }
                m_ItemIcons[nIconCount].GetComponent<UIEquipPro>().SetItemPro(m_UIHeroEquips.m_heroEquips[i].m_ItemID);
                int needcoin = StaticMethod.GoldByCompound(m_UIHeroEquips.m_heroEquips[i].m_ItemID);
                // Stops at the first slot the remaining gold cannot pay for. With 500 gold and
                // costs 200 then 400, the first is counted (nGold 200, gold left 300) and the loop
                // breaks on the second, so nIconCount is 1; that slot's icon was already filled
                // but is hidden below.
                if (curGold < needcoin)
                {
                    break;
                }
                nGold += needcoin;
                nIconCount++;
                curGold -= needcoin;
            }
        }
        m_UIInfo.m_Labell_NeedGold.text = nGold.ToString();
        for (int i = 0; i < nIconCount; i++)
        {
            // Centres the icons 100 units apart around x = 0. With 3 icons, startX is -100, giving x
            // = -100, 0, 100.
            int startX = 50 - 50 * nIconCount;
            m_ItemIcons[i].transform.localPosition = new Vector3(startX + 50 * 2 * i, 0, 0);
            if (!m_ItemIcons[i].activeSelf)
            {
                m_ItemIcons[i].SetActive(true);
            }
        }
        // Hides pooled icons beyond the current count, including one filled just before a break.
        for (int i = nIconCount; i < m_ItemIcons.Count; i++)
        {
            if (m_ItemIcons[i].activeSelf == true)
            {
                m_ItemIcons[i].SetActive(false);
            }
        }
        // The labels depend on any slot being wearable, not on how many slots fit the gold.
        bool anyWearable = false;
        for (int i = 0; i < bWear.Length; i++)
        {
            if (bWear[i] == true)
            {
                anyWearable = true;
                break;
            }
        }
        m_UIInfo.m_Label_textbg1.gameObject.SetActive(!anyWearable);
        m_UIInfo.m_Label_titletext.gameObject.SetActive(anyWearable);
        m_UIInfo.m_Sprite_SellGold.gameObject.SetActive(anyWearable);
    }
    private bool[] RefreshWearData()
    {
        // Copies the bag so that reservations here never change SystemData.
        m_ItemNum = new Dictionary<int, int>(UnitySystemConf.SystemData.m_BagData);
        if (m_ItemNum.ContainsKey(51)) m_ItemNum[51] = UnitySystemConf.SystemData.m_uiGold;
        else m_ItemNum.Add(51, UnitySystemConf.SystemData.m_uiGold);
        // Cloned so that clearing flags leaves UIHeroEquips.canWear unchanged.
        bool[] bwear = (bool[])m_UIHeroEquips.canWear.Clone();
        for (int i = 0; i < bwear.Length; i++)
        {
            m_needCompoundItem = new List<UInt16>();
            if (bwear[i])
            {
                int itemID = m_UIHeroEquips.m_heroEquips[i].m_ItemID;
                // True when the slot's item is absent or has a count of zero or less; only then is
                // crafting tried.
                if (!m_ItemNum.ContainsKey(itemID) || (m_ItemNum.ContainsKey(itemID) && m_ItemNum[itemID] <= 0))
                {
                    bwear[i] = ShowCanCompose(itemID);
                    if (!bwear[i]) continue;
                    bool canExpand = true;
                    // Fresh totals for this slot, with the gold key seeded to 0 as
                    // GetCompoundMaterial requires.
                    m_MaterialData = new Dictionary<int, int>();
                    m_MaterialData.Add(51, 0);
                    Dictionary<int, int> matData = GetCompoundMaterial(itemID);
                    if (matData == null) canExpand = false;
                    if (bwear[i] && canExpand)
                    {
                        foreach (KeyValuePair<int, int> kvp in matData)
                        {
                            // Every key in matData is already in m_ItemNum: gold was added above
                            // and GetCompoundMaterial only adds keys it found there.
                            m_ItemNum[kvp.Key] -= matData[kvp.Key];
                        }
                        // After the loop below, the sub-components sit ahead of itemID, in the
                        // order m_needCompoundItem held them.
                        m_comItemId.Insert(0, (UInt16)itemID);
                        for (int j = m_needCompoundItem.Count - 1; j >= 0; j--)
                        {
                            m_comItemId.Insert(0, m_needCompoundItem[j]);
                        }
                    }
                    else
                    {
                        bwear[i] = false;
                    }
                }
                else if (m_ItemNum[itemID] >= 1)
                {
                    // Reserves one stocked copy per slot, so two slots needing the same item need
                    // two copies.
                    m_ItemNum[itemID]--;
                }
                else
                {
                    bwear[i] = false;
                }
            }
        }

        return bwear;
    }
    /// <summary>
    /// Adds the recipe's price and materials to m_MaterialData and returns that same dictionary, or
    /// null once the gold or any material in m_ItemNum cannot cover the running total.
    /// </summary>
    public Dictionary<int, int> GetCompoundMaterial(int itemId)
    {
        CData_Compose_Element _element = CData_Compose.GetInstance().GetValue_ByID(itemId);                     //装备合成数据对象
        int usGoldId = 51;
        m_MaterialData[usGoldId] += _element.m_ComposePrice;
        // Checks the accumulated gold. With 300 gold, a price of 100 and a sub-recipe price of
        // 250, the nested call sees 350 against 300 and returns null.
        if (m_ItemNum[51] - m_MaterialData[51] < 0) return null;
        for (int i = 0; i < _element.m_MaterialEquipID.Length; i++)
        {
            int matEquipID = _element.m_MaterialEquipID[i];
            int matEquipNum = _element.m_MaterialNum[i];
            // A material listed in the bag with zero count takes this branch and fails the check
            // instead of being expanded into its recipe.
            if (m_ItemNum.ContainsKey(matEquipID))
            {
                if (!m_MaterialData.ContainsKey(matEquipID))
                {
                    m_MaterialData.Add(matEquipID, 0);
                }
                if (m_ItemNum[matEquipID] - m_MaterialData[matEquipID] >= matEquipNum)
                {
                    m_MaterialData[matEquipID] += matEquipNum;
                }
                else
                {
                    return null;
                }
            }
            else
            {
                // A material that is not in the bag is expanded into its own recipe. A null result
                // from that call means the whole plan cannot be covered.
                if (GetCompoundMaterial(matEquipID) == null) return null;
            }
        }
        return m_MaterialData;
    }
    /// <summary>
    /// Checks the recipe against the real bag, not against m_ItemNum, so items reserved by earlier
    /// slots still count here.
    /// </summary>
    public bool ShowCanCompose(int itemId)
    {
        bool canCompose = true;
        CData_Compose_Element _element = CData_Compose.GetInstance().GetValue_ByID(itemId);                     //装备合成数据对象
        Dictionary<int, int> MaterialData = new Dictionary<int, int>();
        // A recipe lookup error means the item cannot be crafted.
        if (_element.GetError() == false)
        {
            int nMatEquipIndex = -1;//材料装备存于数组中的第几位
            foreach (int matEquipID in _element.m_MaterialEquipID)//循环遍历检测材料装备是否在背包中 
            {
                nMatEquipIndex++;//记录材料装备所在的位置
                if (UnitySystemConf.SystemData.m_BagData.ContainsKey(matEquipID))
                {
                    if (!MaterialData.ContainsKey(matEquipID))
                    {
                        // The first occurrence stores the stock that will be left after this use.
                        // A negative value means the bag cannot cover it.
                        MaterialData.Add(matEquipID, UnitySystemConf.SystemData.m_BagData[matEquipID] - _element.m_MaterialNum[nMatEquipIndex]);
                        if (MaterialData[matEquipID] < 0)
                        {
                            canCompose = false; break;
                        }
                    }
                    else//如果存储的键值已经存在，则扣除合成一个武器所需材料
                    {
                        MaterialData[matEquipID] -= _element.m_MaterialNum[nMatEquipIndex];
                        if (MaterialData[matEquipID] < 0)
                        {
                            canCompose = false; break;
                        }
                    }
                }
                else
                {

                    // The nested call records its own missing parts first, and this id is then
                    // placed in front of them.
                    if (ShowCanCompose(matEquipID))
                    {
                        m_needCompoundItem.Insert(0, (UInt16)matEquipID);
                        continue;
                    }
                    canCompose = false;
                    break;
                }
            }
        }
        else
        { canCompose = false; }
        return canCompose;
    }
    public void ClosedView(GameObject go = null)
    {
        DeActive();
    }
    public override void DeActive()
    {
        base.DeActive();
    }
    private void C2SOneKeyCompound()
    {
        C2SMsgOnKeyComposeEquip_Req sendMsg = new C2SMsgOnKeyComposeEquip_Req();

        // Reverses m_comItemId: a list of a, b, X is sent as X, b, a.
        UInt16[] tempCompound = new UInt16[m_comItemId.Count];
        for (int i = 0; i < m_comItemId.Count; i++)
        {
            tempCompound[i] = m_comItemId[m_comItemId.Count - 1 - i];
        }
        sendMsg.m_vecItem = tempCompound;
        object[] param = new object[] { sendMsg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_ONE_KEY_COMPOSEEQUIP_REQ, param);
    }
    public void S2COneKeyCompound(S2CMsgOnKeyComposeEquip_Ret temp_msg)
    {
        // Runs when the server answers the craft request; the hero equipment view is refreshed
        // before the wear request is sent.
        UIHeroEquips.Instance().RefreshShow();
        C2SOneKeyWear();
    }
    private void C2SOneKeyWear()
    {
        C2SMsgOneKeyEquip_Req sendMsg = new C2SMsgOneKeyEquip_Req();
        // The message field is a byte, so the hero id is cast down to fit it.
        sendMsg.m_HeroID = (byte)m_heroId;
        object[] param = new object[] { sendMsg };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_ONE_KEY_EQUIP_REQ, param);
    }
    private void ComfirmWear(GameObject go)
    {
        // With no slot that fits the gold, confirming only closes the panel.
        if (nIconCount > 0)
        {
            if (m_comItemId.Count > 0)
            {
                C2SOneKeyCompound();
            }
            else
            {
                C2SOneKeyWear();
            }
        }
        else
        {
            ClosedView(null);
        }
    }
}
