/*
 * Shows one item's sale details and lets the player pick a quantity and send a sell request to the
 * server. Active stores the item id from its argument, then ActiveComplete binds the frame's UI
 * component through Creat before Show fills the labels and attaches the button handlers. The
 * chosen quantity lives in m_i and is mirrored in labels. The quantity handlers read their cap and
 * unit price back by parsing label text. Close deactivates the panel, destroys the frame object
 * and resets the quantity to 1.
 */
using System;
using UnityEngine;

/// <summary>
/// 出售界面
/// </summary>
class ShowSell : UIBasePanel
{
    /// <summary>
    /// Set by the constructor to the latest instance; Instance() builds a new panel only while this
    /// is null.
    /// </summary>
    public static ShowSell showsell;

    private UI_ItemSellInfoUI m_UI_ItemSellInfoUI;

    public GameObject UI_ItemSellInfo;

    public int m_id;

    /// <summary>
    /// Quantity to sell. It starts at 1, is changed by the add, reduce and max buttons, is sent by
    /// Sell and is reset to 1 by Close.
    /// </summary>
    public int m_i = 1;

    public ShowSell(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        showsell = this;

    }

    public override void Active(object arg)
    {
        // arg must be a boxed int item id; unboxing any other type throws InvalidCastException.
        m_id = (int)arg;

        base.Active(arg);
    }
    protected override void ActiveComplete()
    {

        // Must run before Show, which writes through the component reference that Creat assigns.
        Creat();

        base.ActiveComplete();
        Show(m_id);
    }
    public override void DeInitView()
    {
        base.DeInitView();
    }

    public static ShowSell Instance()
    {
        if (showsell == null)
        {
            showsell = new ShowSell(FrameID.FRFRAME_SHOPSELL, Enum_PrefabName.UI_ItemSellInfo, eUIPrioType.Prio_Default);
        }
        return showsell;
    }

    public void Creat()
    {
        // Once bound, later activations keep the first frame object and component.
        if (UI_ItemSellInfo)
            return;

        UI_ItemSellInfo = FrameObj;

        m_UI_ItemSellInfoUI = UI_ItemSellInfo.GetComponent<UI_ItemSellInfoUI>();

    }

    public void Show(int itemid)
    {
        var item = CData_Item.GetInstance().GetValue_ByItemID(itemid);
        // On a lookup error the labels stay as they were and no handlers are attached.
        if (item.GetError())
        {
            ILog.Warn("ShowSell.cs function Show itemid" + itemid + "is Error!!!");
            return;
        }
        m_UI_ItemSellInfoUI.m_Label_ItemName.text = item.m_ItemName;

        // The "%d" in the looked-up text is replaced with the owned count taken from the bag data
        // by item id.
        m_UI_ItemSellInfoUI.m_Label_HaveNum.text = DataHelper.GetValue_ByIndex_AttributeName("ItemInfoLBNums").m_Name.Replace("%d",
        UnitySystemConf.SystemData.m_BagData[itemid].ToString());

        m_UI_ItemSellInfoUI.m_Label_SellPrice.text = item.m_SellGold.ToString();

        m_UI_ItemSellInfoUI.m_Label_sellnum.text = "1";

        // The "/N" cap is the owned count clamped to 9999; for example, 12000 owned shows "/9999".
        // The add and max handlers parse this label to bound the quantity.
        if (UnitySystemConf.SystemData.m_BagData[itemid] <= 9999)
        {
            m_UI_ItemSellInfoUI.m_Label_sellmynum.text = "/" + UnitySystemConf.SystemData.m_BagData[itemid].ToString();
        }
        else
        {
            m_UI_ItemSellInfoUI.m_Label_sellmynum.text = "/9999";
        }

        // The total starts at one unit's price, matching the initial quantity label "1".
        m_UI_ItemSellInfoUI.m_Label_sellnummax.text = item.m_SellGold.ToString();

        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(item.m_atlas))
        {
            m_UI_ItemSellInfoUI.m_ItemIcon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[item.m_atlas];
        }

        m_UI_ItemSellInfoUI.m_ItemIcon.spriteName = item.m_Icon;

        m_UI_ItemSellInfoUI.m_quality.spriteName = "iconquality_" + item.m_Quality;
        m_UI_ItemSellInfoUI.m_quality.gameObject.SetActive(true);


        // Assigning onClick replaces the previous handler, so repeated Show calls do not stack
        // click callbacks.
        UIEventListener.Get(m_UI_ItemSellInfoUI.m_Button_add.gameObject).onClick = SellNumUp;
        UIEventListener.Get(m_UI_ItemSellInfoUI.m_Button_reduce.gameObject).onClick = SellNumDown;
        UIEventListener.Get(m_UI_ItemSellInfoUI.m_Button_max.gameObject).onClick = SellNumMax;
        UIEventListener.Get(m_UI_ItemSellInfoUI.m_Button_confirm.gameObject).onClick = Sell;

        UIEventListener.Get(m_UI_ItemSellInfoUI.m_Button_close).onClick = ClickClose;

        m_UI_ItemSellInfoUI.m_Button_add.gameObject.AddComponent<OnPressSellnumUp>();
        m_UI_ItemSellInfoUI.m_Button_reduce.gameObject.AddComponent<OnPressSellnumDown>();

    }

    public void Sell(GameObject go)
    {

        C2SMsgSellItem info = new C2SMsgSellItem();

        info.m_uiItemID = (uint)m_id;
        // The quantity is narrowed to ushort for the message.
        info.m_usItemNum = (ushort)m_i;

        object[] _table = { info };
        AppInvoker.CallServer((int)MessageKind.ID_C2S_SELL_ITEM, _table);

    }

    public void SellNumUp(GameObject go)
    {
        // The unit price is parsed from the label that Show filled.
        int t_price = int.Parse(m_UI_ItemSellInfoUI.m_Label_SellPrice.text);

        // The quantity rises only while it is below the parsed cap. With a cap of 3 and m_i at 3,
        // nothing changes. Otherwise the total is price × quantity; for example, 50 × 3 = 150.
        if (m_i < int.Parse(m_UI_ItemSellInfoUI.m_Label_sellmynum.text.Replace("/", string.Empty)))
        {
            m_i++;
            m_UI_ItemSellInfoUI.m_Label_sellnum.text = m_i.ToString();
            m_UI_ItemSellInfoUI.m_Label_sellnummax.text = (t_price * m_i).ToString();
        }
    }

    public void SellNumDown(GameObject go)
    {
        int t_price = int.Parse(m_UI_ItemSellInfoUI.m_Label_SellPrice.text);

        // The quantity can fall to 0 but no lower.
        if (m_i > 0)
        {
            m_i--;
            m_UI_ItemSellInfoUI.m_Label_sellnum.text = m_i.ToString();
            m_UI_ItemSellInfoUI.m_Label_sellnummax.text = (t_price * m_i).ToString();
            
        }
    }

    public void SellNumMax(GameObject go)
    {
        int t_price = int.Parse(m_UI_ItemSellInfoUI.m_Label_SellPrice.GetComponent<UILabel>().text);

        m_UI_ItemSellInfoUI.m_Label_sellnum.GetComponent<UILabel>().text = m_UI_ItemSellInfoUI.m_Label_sellmynum.GetComponent<UILabel>().text.Replace("/", string.Empty);

        // Jumps straight to the cap. With "/9999" the quantity becomes 9999 and the total is 9999
        // × price.
        m_i = int.Parse(m_UI_ItemSellInfoUI.m_Label_sellmynum.GetComponent<UILabel>().text.Replace("/", string.Empty));

        m_UI_ItemSellInfoUI.m_Label_sellnummax.GetComponent<UILabel>().text = (t_price * m_i).ToString();
    }

    public void ClickClose(GameObject go)
    {
        Close();
    }

    public void Close()
    {

        DeActive();

        if (UI_ItemSellInfo)
            UnityEngine.Object.Destroy(UI_ItemSellInfo);

        // Resetting here makes the next opening start at quantity 1.
        m_i = 1;

    }

    private void Update() 
    { 
    
    }
}
