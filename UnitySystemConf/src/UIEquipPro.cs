/*
 * Drives one NGUI item cell: it looks up an item by ID, dresses the cell's icon, quality frame and
 * corner badge from that data, and formats counts into labels. SetItemPro always runs
 * Initialization first, which finds the named children, clears the count label and hides the
 * optional children. The Show methods then turn on only the parts they need. A click marks this
 * cell as the bag panel's current selection, clearing the previous one, and opens the item info
 * frame for the item.
 */
using UnityEngine;
using Same;

public class UIEquipPro : MonoBehaviour 
{
    public UI_ItemIconUI m_UIInfo;
    public CData_Item_Element m_ItemPro;//Item 属性
    public int itemNumber;

    public UIEventListener itemListener;
    public int tempRow;
    public int tempColumn;
    public UISprite iconPos;
    public UISprite qualityPos;
    public UISprite cornerPos;
    public GameObject numPos;
    public Transform chosen;
    public UILabel itemName;
    public UISprite itemEff;
    public GameObject HeroGet;
    public GameObject wipePoint;

    public GameObject itemInfoPos;
    public GameObject knapsack;

    /// <summary>
    /// Places the cell at the centre of grid slot (c, r), with rows going downward. For example,
    /// c=1, r=2, padding=10 and spacing=100 give (160, -260).
    /// </summary>
    public void SetIconPos(int c, int r,int padding,int spacing)
    {
        tempColumn = c;
        tempRow = r;
        transform.localPosition = new Vector3(padding + (tempColumn + 0.5f) * spacing, (-padding - (tempRow + 0.5f) * spacing), 0);
    }
    /// <summary>
    /// Resets the child state before the lookup. When the ID is unknown it returns after the reset,
    /// leaving the cell blank and m_ItemPro holding the error element.
    /// </summary>
    public void SetItemPro(int itemID) //展示道具表格
    {
        Initialization();
        m_ItemPro = CData_Item.GetInstance().GetValue_ByItemID(itemID);
        if(m_ItemPro.GetError())
        {
            Debug.Log("no item ,id=" + itemID);
            return;
        }
        ShowIcon(m_ItemPro);
    }
    private void ShowIcon(CData_Item_Element itemProInfo)
    {
        // Initialization hid the quality frame, so it is turned back on here. Type 5 hides it
        // again below.
        qualityPos.gameObject.SetActive(true);
        //设置图片
        if(Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(itemProInfo.m_atlas))
            iconPos.atlas = Mgr.UI.CommAtlas.m_IconAtlas[itemProInfo.m_atlas];
        string newSprite = itemProInfo.m_Icon;
        iconPos.spriteName = newSprite;
        iconPos.SetDimensions(iconPos.width,iconPos.height);
        // 如果是一个按钮
        UIButton btn = iconPos.GetComponent<UIButton>();
        if (btn)
        {
            btn.normalSprite = newSprite;
            btn.hoverSprite = newSprite;
            btn.pressedSprite = newSprite;
            btn.disabledSprite = newSprite;
        }
        qualityPos.spriteName = "iconquality_" + itemProInfo.m_Quality;
        chosen.GetComponent<UISprite>().spriteName = "selkuang";
        if(itemProInfo.m_Type != 50)
        {
            if (itemProInfo.m_Type == 3)//合成道具
            {
                cornerPos.spriteName = "Iconlogo_suipian";
                cornerPos.gameObject.SetActive(true);
            }
            else if (itemProInfo.m_Type == 5 ||
                itemProInfo.m_Type == 7)
            {
                //hero logo
                int id = itemProInfo.m_ItemID - 100;
                if (itemProInfo.m_Type == 7)
                {
                    id = itemProInfo.m_ItemID - 1000;
                }
                CData_Hero_Element heroProInfo = CData_Hero.GetInstance().GetValue_ByID(id);
                if(!heroProInfo.GetError())
                {
                    cornerPos.spriteName = "HeroLogoStar" + heroProInfo.m_StarHeroLogo;
                    // The badge stays hidden for the main hero. The branches below apply the same
                    // rule and keep it hidden when the hero lookup fails.
                    cornerPos.gameObject.SetActive(id != Data_HeroProperty.MainHeroID);
                }
                
            
                if (itemProInfo.m_Type == 5)
                {
                    chosen.GetComponent<UISprite>().spriteName = "selkuang_soul";
                    // For type 5 the icon is resized to the quality frame's size, and the frame
                    // itself is hidden.
                    iconPos.SetDimensions(qualityPos.width, qualityPos.height);
                    cornerPos.gameObject.SetActive(!heroProInfo.GetError() && id != Data_HeroProperty.MainHeroID);
                    qualityPos.gameObject.SetActive(false);
                }
                else
                {
                    if (HeroGet)
                    {
                        HeroGet.SetActive(true);
                    }
                    cornerPos.gameObject.SetActive(!heroProInfo.GetError() && id != Data_HeroProperty.MainHeroID);
                }
                
            }
            else
            {
                cornerPos.gameObject.SetActive(false);
            }
        }
        else
        {
            cornerPos.gameObject.SetActive(false);
        }
    }
    /// <summary>
    /// Switches the cell from range display back to a single count. bShowUI only controls the
    /// visibility of the count label.
    /// </summary>
    public void ShowNum(int num, bool bShowUI = true)
    {
        UI_ItemIconUI uiInfo = GetComponent<UI_ItemIconUI>();

        if (uiInfo.m_GameObject_InterZoneNum.activeSelf)
        {
            // 隐藏区间随机数量显示
            uiInfo.m_GameObject_InterZoneNum.SetActive(false);
        }

        uiInfo.m_num.text = NumText(num);
        uiInfo.m_num.gameObject.SetActive(bShowUI);
    }

    //	显示区间随机奖励数量
    public void ShowRandomNum(int num,int maxNum)
    {
        UI_ItemIconUI uiInfo = GetComponent<UI_ItemIconUI>();
        
        if (!uiInfo.m_GameObject_InterZoneNum.activeSelf)
        {
            // 激活区间显示奖励
            uiInfo.m_GameObject_InterZoneNum.SetActive(true);
        }

        // The single-count label is blanked so it does not show beside the min and max labels.
        uiInfo.m_num.text = string.Empty;
        uiInfo.m_num1.text = NumText(num);
        uiInfo.m_num2.text = NumText(maxNum);

    }
    /// <summary>
    /// Returns the plain number below 10000, and thousands with a K suffix below 1000000. At
    /// 1000000 and above it returns millions with an M suffix. Whole multiples drop the decimals,
    /// so 15000 becomes "15K" and 12500 becomes "12.50K". Negative input yields an empty string.
    /// </summary>
    private string NumText(int num)
    {
        string numStr = string.Empty;
        int a = 1000;
        int b = 1000000;
        if (num >= 0)//大于0的数转化为字符串
        {
            if (num < a * 10)
            {
                numStr = num.ToString();//小于9999时
            }
            else if (num < b)
            {
                numStr = (num % a == 0 ? (num / a).ToString() : ((float)num / a).ToString("0.00")) + "K";//小于999999时
            }
            else
            {
                numStr = (num % b == 0 ? (num / b).ToString() : ((float)num / b).ToString("0.00")) + "M";//转化为M
            }
        }
        return numStr;
    }

    public void ShowName()
    {
        itemName.gameObject.SetActive(true);
        itemName.text = m_ItemPro.m_ItemName;
    }
    void ShowEff()
    {
        itemEff.gameObject.SetActive(true);
    }
    /// <summary>
    /// SetItemPro must run first, because ShowName reads m_ItemPro and ShowEff relies on the
    /// children found by Initialization.
    /// </summary>
    public void ShowAwardItem(int itemId, int num)
    {
        SetItemPro(itemId);
        ShowNum(num);
        ShowName();
        ShowEff();
    }
    /// <summary>
    /// Sets the size of the icon, quality and corner sprites together, then raises their depth.
    /// </summary>
    public void SetScaleDapth(int x,int y,int m_depth)//确定大小和深度
    {
        SetSize(x, y);
        SetDepth(m_depth);
    }
    public void SetSize(int x,int y)
    {
        iconPos.SetDimensions(x,y);
        qualityPos.SetDimensions(x, y);
        cornerPos.SetDimensions(x, y);
    }
    public void SetDepth(int m_depth)
    {
        // The depth is added, not assigned, so each call shifts the sprites further up from their
        // current depth.
        iconPos.depth += m_depth;
        qualityPos.depth += m_depth;
        cornerPos.depth += m_depth;
    }
    /// <summary>
    /// Assumes the bag frame exists and is a UIBagPanel. Only one chosen marker stays active at a
    /// time, because the previous one is hidden before this one is recorded.
    /// </summary>
    public void ClickEvent(GameObject go)
    {
        UIBagPanel dlg = Mgr.UI.GetFrame(FrameID.FRAME_BAG) as UIBagPanel;

        GameObject curCheckItem = dlg.m_curCheck;
        if(curCheckItem)
        {
            curCheckItem.SetActive(false);
        }
        dlg.m_curCheck = chosen.gameObject;
        dlg.m_curItemID = m_ItemPro.m_ItemID;

        chosen.gameObject.SetActive(true);

        SetItemInfo();
    }
    public void SelectOn(bool beSelect)
    {
        // When SelectOn is called before any setup, Initialization runs here to find the marker.
        // This also clears the count label and hides the children.
        if(chosen == null)
        {
            Initialization();
        }
        if (chosen.gameObject.activeSelf != beSelect)
        {
            chosen.gameObject.SetActive(beSelect);
        }
    }

    void SetItemInfo()
    {
        UIItemInfo.ItemShowInfo showInfo = new UIItemInfo.ItemShowInfo()
        {
            _openFrom = UIItemInfo.OpenFrom.bag,
            itemId = m_ItemPro.m_ItemID,
        };
        Mgr.UI.Active(FrameID.FRAME_ITEMINFO, showInfo, true, eUIPrioType.Prio_Default);

    }
    /// <summary>
    /// Stores the count and the external objects, builds the icon, then shows the count. onClick is
    /// assigned rather than added, so calling this again replaces the handler.
    /// </summary>
    public void SetInitialization(int itemID, int num,GameObject itemPros,GameObject knap)
    {
        itemNumber=num;
        itemInfoPos = itemPros;
        knapsack = knap;
        SetItemPro(itemID);
        ShowNum(itemNumber);
        //点击回调
        UIEventListener.Get(gameObject).onClick = ClickEvent;
	}
    void Initialization()
    {
        // Every child is found by its exact name. A missing child leaves its field at whatever
        // value it already held, except HeroGet and wipePoint, which become null.
        Transform trans = transform.FindChild("m_num");
        if (trans)
        {
            numPos = trans.gameObject;
            numPos.GetComponent<UILabel>().text = string.Empty;
        }
        itemListener = transform.GetComponent<UIEventListener>();
        // The icon sprite is the component on this object itself, not on a child.
        iconPos = transform.GetComponent<UISprite>();
        chosen = transform.FindChild("chosen");
        if (chosen)
        {
            chosen.gameObject.SetActive(false);
        }

        trans = transform.FindChild("m_quality");
        if (trans != null)
        {
            qualityPos = trans.GetComponent<UISprite>();
            qualityPos.gameObject.SetActive(false);
        }
        trans = transform.FindChild("m_corner");
        if (trans)
        {
            cornerPos = trans.GetComponent<UISprite>();
            cornerPos.gameObject.SetActive(false);
        }
        trans = transform.FindChild("m_name");
        if (trans)
        {
            itemName = trans.GetComponent<UILabel>();
            itemName.gameObject.SetActive(false);
        }
        trans = transform.FindChild("qualityeffect");
        if (trans)
        {
            itemEff = trans.GetComponent<UISprite>();
            itemEff.gameObject.SetActive(false);
        }

        trans = transform.FindChild("HeroGet");
        // A null here makes the type 7 branch in ShowIcon skip the hero-get marker.
        HeroGet = trans ? trans.gameObject : null;
        if (HeroGet)
        {
            HeroGet.SetActive(false);
        }
        trans = transform.FindChild("m_Sprite_WipePoint");
        wipePoint = trans ? trans.gameObject : null;
        if (wipePoint)
        {
            wipePoint.SetActive(false);
        }
	}
	// Use this for initialization
	void Awake () {
	}
	
	// Update is called once per frame
	void Update () {
	}
    void Start () { 
	
	}
}
