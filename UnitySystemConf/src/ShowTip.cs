/*
 * Shows one shared tooltip panel for either an item or a monster, reached through a singleton that
 * is created the first time it is read. Start stores the id, tip kind, anchor transform and parent
 * choice in fields, then LoadPrefabCallback builds the tip object once from the UI prefab pool,
 * reparents it, resets its local position, caches the GlobTip script and the two child panels, and
 * calls Show. Show moves the tip so it stays inside the usable screen area, fills the labels from
 * the config tables and sizes the background. Close only hides the object, so the next Start
 * reuses it.
 */
using UnityEngine;

public class ShowTip 
{
    //自身单例
    public static ShowTip showtip;
    /// <summary>
    /// Because the static field is public, code elsewhere can also replace the instance directly.
    /// </summary>
    public static ShowTip Instance
    {
        get {
            if (showtip == null)
            {
                showtip = new ShowTip();
            }
            return showtip;
        }
    }

    //预设
    GameObject UI_ItemMonSampleTip;
    /// <summary>
    /// Component on the tip prefab holding the labels and sprites that Show fills; Show works only
    /// after Start has cached it.
    /// </summary>
    GlobTip Script;

    GameObject Itemtip;
    GameObject Monstertip;

    //传入变量
    int m_ID;
    DescTipType m_Type;
    Transform m_Transform;
    /// <summary>
    /// True puts the tip under the UI root instead of under the anchor transform.
    /// </summary>
    bool m_bHasPanel = false;

    public ShowTip()
    { }

    /// <summary>
    /// Nothing is deferred: the arguments go into fields and LoadPrefabCallback runs straight away.
    /// </summary>
    public void Start(int id, DescTipType type,Transform tran, bool bIsHasPanel = false)
    {
        m_ID = id;
        m_Type = type;
        m_Transform = tran;
        m_bHasPanel = bIsHasPanel;
        LoadPrefabCallback();
    }

    void LoadPrefabCallback()
    {
        // The tip object is created only once per ShowTip, and its scale is set only then; later
        // calls reuse it and just reparent it.
        if (null == UI_ItemMonSampleTip)
        {
            UI_ItemMonSampleTip = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemMonSampleTip, null);
            UI_ItemMonSampleTip.transform.localScale = new Vector3(0.003f, 0.003f, 0);
        }
        if (!m_bHasPanel)
        {
            UI_ItemMonSampleTip.transform.parent = m_Transform;
        }
        else
        {
            UI_ItemMonSampleTip.transform.parent = Mgr.UI.Root.transform;
        }
        // This reset must happen before Show, because Show adds its drift with +=; without it the
        // offsets would pile up over repeated calls.
        UI_ItemMonSampleTip.transform.localPosition = new Vector3(0, 0, -600);
        Script = UI_ItemMonSampleTip.GetComponent<GlobTip>();
        // The child names must match the prefab exactly, since FindChild returning null makes the
        // .gameObject access throw.
        Itemtip = UI_ItemMonSampleTip.transform.FindChild("Itemtip").gameObject;
        Monstertip = UI_ItemMonSampleTip.transform.FindChild("monstertip").gameObject;
        Show(m_ID, m_Type, m_Transform);
    }

    void OnPress(bool IsPress)
    {
        if (IsPress)
        {
            // The new empty GameObject has no UISprite, so in the item branch the anchor offset
            // works out to 0.
            Show(242, DescTipType.Item, new GameObject().transform);
        }
        else
        {
            Close();
        }
    }

    public void Show(int id, DescTipType Type, Transform Tran)
    {
        // The background height is read here for placement but set only later in this call, so
        // placement uses the height left by the previous tip.
        UISprite tipsprite = Script.Spr_TipBG;
        // Cleared on every call so a monster tip does not keep equipment text from an earlier item
        // tip.
        Script.Lab_ItemPro.text = null;
        UI_ItemMonSampleTip.SetActive(true);
        switch (Type)
        {
            //装备道具
            case DescTipType.Item:
                UISprite Unitsprite = null;
                if (Tran)
                {
                    Unitsprite = Tran.GetComponent<UISprite>();
                }
                // Half the tip height plus half the anchor height puts the tip edge at the anchor
                // edge, e.g. a 220 tip and an 80 icon give 110 + 40 = 150; with no sprite the
                // offset is 0.
                float offest = Unitsprite ? tipsprite.height / 2f + Unitsprite.height / 2f : 0;
                // With a screen height of 1080 and Fov 0.9, DownHeight = 1080 × 0.1 / 2 = 54 and
                // UpHeight = 1080 × 0.9 = 972.
                int DownHeight = (int)(GUIRoot.Instance.GetScreenAdapt().m_fScreenH * (1 - GUIRoot.Instance.GetScreenAdapt().Fov) / 2);
                int UpHeight = (int)(GUIRoot.Instance.GetScreenAdapt().m_fScreenH * GUIRoot.Instance.GetScreenAdapt().Fov);
                //特殊机型不做判断
                if (GUIRoot.Instance.GetScreenAdapt().Fov == 0)
                {
                    DownHeight = 0;
                    UpHeight = GUIRoot.Instance.GetScreenAdapt().m_fScreenH;
                }
                Vector3 Postion = Mgr.UI.Root.ui_2D_Camera.camera.WorldToScreenPoint(tipsprite.transform.position);
                // Moves from the background's screen point to its left edge, raised by the offset
                // and lowered by the bottom margin.
                Postion += new Vector3(-tipsprite.width / 2, offest  - DownHeight, 0);
                //ItemMonSampleTip宽度
                int MAXItemMonSampleTipWidth = (int)(GUIRoot.Instance.GetScreenAdapt().m_fScreenW * GUIRoot.Instance.GetScreenAdapt().Foh);
                float DriftPostionX = 0;
                float DriftPostionY = 0;
                // Left overflow pushes the tip right by the overflow plus 100, e.g. x = -30 gives
                // 130. Right overflow with x = 900, width 300 and a maximum of 1000 gives -(1200 -
                // 1000) - 100 = -300.
                if (Postion.x < 0)
                {
                    DriftPostionX = -Postion.x + 100;
                }
                else if (Postion.x + tipsprite.width > MAXItemMonSampleTipWidth)
                {
                    DriftPostionX = -(Postion.x + tipsprite.width - MAXItemMonSampleTipWidth) - 100;
                }
                // Only the top edge is clamped; a position below the screen is not corrected.
                if (Postion.y > UpHeight)
                {
                    DriftPostionY = UpHeight - Postion.y;
                }
                // The offset is applied here as well as being included in the clamp check, so it
                // both moves the tip and shifts the test point.
                UI_ItemMonSampleTip.transform.localPosition += new Vector3(DriftPostionX, DriftPostionY + offest, 0);

                Itemtip.SetActive(true);
                Monstertip.SetActive(false);
                // The row is used without an error check, unlike the monster rows below.
                CData_Item_Element ItemData = CData_Item.GetInstance().GetValue_ByItemID(id);
                Script.Lab_ItemName.text = ItemData.m_ItemName;
                if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(ItemData.m_atlas))
                {
                    Script.Spr_ItemIcon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[ItemData.m_atlas];
                }
                Script.Spr_ItemIcon.spriteName = ItemData.m_Icon;
                Script.Spr_ItemQuality.spriteName = "iconquality_" + ItemData.m_Quality;
                // Items of type 5 show no quality frame.
                if (ItemData.m_Type == 5)
                {
                    Script.Spr_ItemQuality.spriteName = string.Empty;
                }
                // The sell price row appears only when the price is above zero.
                if (ItemData.m_SellGold > 0)
                {
                    Script.Spr_Sell.enabled = true;
                    Script.Lab_Sell.enabled = true;
                    Script.Lab_Sell.text = ItemData.m_SellGold.ToString();
                }
                else
                {
                    Script.Spr_Sell.enabled = false;
                    Script.Lab_Sell.enabled = false;
                }
                // Type 50 lists equipment attributes; every other type shows the description text.
                // The else-if test that follows is therefore always true when reached.
                if (ItemData.m_Type != 50)
                {
                    Script.Lab_ItemPro.enabled = false;
                    Script.Lab_ItemDes.enabled = true;
                    // Turns the literal "/n" in config text into real line breaks.
                    Script.Lab_ItemDes.text = ItemData.m_Description.Replace("/n", "\n");
                    Script.Lab_Level.enabled = false;
                    // The label height is read right after its text is set. A height of 100 gives
                    // a background of 270; 60 or less gives a fixed 220.
                    if (Script.Lab_ItemDes.height > 60)
                    {
                        Script.Spr_TipBG.height = Script.Lab_ItemDes.height + 170;
                    }
                    else
                    {
                        Script.Spr_TipBG.height = 220;
                    }

                }
                else if (ItemData.m_Type == 50)
                {
                    Script.Lab_ItemPro.enabled = true;
                    Script.Lab_ItemDes.enabled = false;
                    //属性
                    CData_Equip_Element EquipInfo = CData_Equip.GetInstance().GetValue_ByEquipID(id);
                    string tempstring = string.Empty;
                    // For each nonzero slot, the enum name at index i, minus its first three
                    // characters, is the key into the attribute name table, giving lines such as
                    // "name : +value"; keys that fail the lookup are skipped.
                    for (int i = 0; i < EquipInfo.m_EnumAttr.Length; i++)
                    {
                        if (EquipInfo.m_EnumAttr[i] == 0)
                        {
                            continue;
                        }
                        string tempname = ((CData_Equip_Element.emAttr)i).ToString().Substring(3);
                        CData_AttributeName_Element tempdata = DataHelper.GetValue_ByIndex_AttributeName(tempname);
                        if (!tempdata.GetError())
                        {
                            tempstring += (tempdata.m_Name + " : +" + EquipInfo.m_EnumAttr[i] + "\n");
                        }
                    }
                    Script.Lab_ItemPro.text = tempstring;
                    // A height of 150 gives 150 + 220 = 370; 100 or less gives 220.
                    if (Script.Lab_ItemPro.height > 100)
                    {
                        Script.Spr_TipBG.height = Script.Lab_ItemPro.height + 220;
                    }
                    else
                    {
                        Script.Spr_TipBG.height = 220;
                    }

                    Script.Lab_Level.enabled = true;
                    CData_AttributeName_Element Leveltmp = DataHelper.GetValue_ByIndex_AttributeName("ItemMonSampleTipLev");
                    // The "%d" in the template is replaced by the item level.
                    Script.Lab_Level.text = Leveltmp.m_Name.Replace("%d", ItemData.m_ItemLevel.ToString());

                }
                // Ids 50 to 59 show no count; any other id shows its bag count through the "%d"
                // template.
                if (id >= 50 && id < 60)
                {
                    Script.Lab_ItemNum.text = string.Empty;
                }
                else
                {
                    Script.Lab_ItemNum.text = DataHelper.GetValue_ByIndex_AttributeName("ItemMonSampleTipNums").m_Name.Replace("%d", StaticMethod.GetItemNumInBag(id).ToString());
                }
                break;
            //怪物
            case DescTipType.Monster:
                UISprite InfoSprite = null;
                if (Tran)
                {
                    // The anchor must carry UIMonsterhead, or the member access throws; the
                    // placement below matches the item branch but uses the head icon height.
                    InfoSprite = Tran.GetComponent<UIMonsterhead>().m_UIInfo.m_Monster_HeadIcon;
                }
                float offest1 = InfoSprite ? tipsprite.height / 2f + InfoSprite.height / 2f : 0;
                int DownHeight1 = (int)(GUIRoot.Instance.GetScreenAdapt().m_fScreenH * (1 - GUIRoot.Instance.GetScreenAdapt().Fov) / 2);
                int UpHeight1 = (int)(GUIRoot.Instance.GetScreenAdapt().m_fScreenH * GUIRoot.Instance.GetScreenAdapt().Fov);
                //特殊机型不做判断
                if (GUIRoot.Instance.GetScreenAdapt().Fov == 0)
                {
                    DownHeight1 = 0;
                    UpHeight1 = GUIRoot.Instance.GetScreenAdapt().m_fScreenH;
                }
                Vector3 Postion1 = Mgr.UI.Root.ui_2D_Camera.camera.WorldToScreenPoint(tipsprite.transform.position);
                Postion1 += new Vector3(-tipsprite.width / 2, offest1 - DownHeight1, 0);
                //ItemMonSampleTip宽度
                int MAXItemMonSampleTipWidth1 = (int)(GUIRoot.Instance.GetScreenAdapt().m_fScreenW * GUIRoot.Instance.GetScreenAdapt().Foh);
                float DriftPostionX1 = 0;
                float DriftPostionY1 = 0;
                if (Postion1.x < 0)
                {
                    DriftPostionX1 = -Postion1.x + 100;
                }
                else if (Postion1.x + tipsprite.width > MAXItemMonSampleTipWidth1)
                {
                    DriftPostionX1 = -(Postion1.x + tipsprite.width - MAXItemMonSampleTipWidth1) - 100;
                }
                if (Postion1.y > UpHeight1)
                {
                    DriftPostionY1 = UpHeight1 - Postion1.y;
                }
                UI_ItemMonSampleTip.transform.localPosition += new Vector3(DriftPostionX1, DriftPostionY1 + offest1, 0);

                Itemtip.SetActive(false);
                Monstertip.SetActive(true);
                CData_Monster_Element Monsterdata = CData_Monster.GetInstance().GetValue_ByID(id);
                CData_MonsterModle_Element Modeldata = CData_MonsterModle.GetInstance().GetValue_ByModleID(Monsterdata.m_ModleID);
                // If either lookup reports an error, the monster panel keeps whatever contents it
                // had before.
                if (Monsterdata.GetError() || Modeldata.GetError())
                { }
                else
                {
                    string tempstr = "Nation" + Modeldata.m_Nation;
                    Script.m_monster_Nation.text = DataHelper.GetValue_ByIndex_AttributeName(tempstr).m_Name;
                    string IconAtlas = string.Empty;
                    // The atlas name is chosen by a substring of the head picture name; if nothing
                    // matches, the sprite keeps its previous atlas.
                    if (Modeldata.m_HeadPic.Contains("mon_"))
                    {
                        IconAtlas = "newUIsource_Icon6";
                    }
                    else if (Modeldata.m_HeadPic.Contains("HeroHead"))
                    {
                        IconAtlas = "newUIsource_Icon4";
                    }
                    foreach (UIAtlas atlas in Mgr.UI.CommAtlas.m_IconAtlas.Values)
                    {
                        if (atlas)
                        {
                            if (atlas.name == IconAtlas)
                            {
                                Script.Spr_MonsterHead.atlas = atlas;
                                break;
                            }
                        }
                    }
                    Script.Spr_MonsterHead.spriteName = Modeldata.m_HeadPic;
                    Script.Lab_MonsterName.text = Monsterdata.m_Name;
                    Script.Spr_MonsterQuality.enabled = true;
                    Script.Spr_MonsterQuality.spriteName = "role_kuang_" + Monsterdata.m_MonsterQuality;
                    //小boss
                    if (Monsterdata.m_MonsterType == 3)
                    {
                        Script.Lab_MonsterType.enabled = true;
                        Script.Lab_MonsterType.text = DataHelper.GetValue_ByIndex_AttributeName("MonsterType_3").m_Name;
                        //大boss
                    }
                    else if (Monsterdata.m_MonsterType == 2)
                    {
                        Script.Lab_MonsterType.enabled = true;
                        Script.Lab_MonsterType.text = DataHelper.GetValue_ByIndex_AttributeName("MonsterType_4").m_Name;
                    }
                    else
                    {
                        Script.Lab_MonsterType.enabled = false;
                    }
                    Script.Lab_MonsterDes.text = Modeldata.m_Info.Replace("/n","\n");
                    if (Script.Lab_MonsterDes.height > 60)
                    {
                        Script.Spr_TipBG.height = Script.Lab_MonsterDes.height + 170;
                    }
                    else
                    {
                        Script.Spr_TipBG.height = 220;
                    }

                    string tempstr1 = string.Empty;
                    // The prefix is empty when the lookup fails, and the level number is always
                    // appended.
                    CData_AttributeName_Element tempdata = DataHelper.GetValue_ByIndex_AttributeName("ItemMonSampleTipEquipLev");
                    if (!tempdata.GetError())
                    {
                        tempstr1 = tempdata.m_Name;
                    }
                    Script.Lab_MonsterLevel.text = tempstr1 + Monsterdata.m_Level;
                }
                break;

        }
        // This runs for both kinds, so for a monster the count label's visibility depends on
        // whatever item row matches the monster id; item type 7 hides it.
        CData_Item_Element ItemInfo = CData_Item.GetInstance().GetValue_ByItemID(id);
        Script.Lab_ItemNum.gameObject.SetActive(ItemInfo.m_Type != 7);
        UI_ItemMonSampleTip.SetActive(true);

    }

    /// <summary>
    /// Only hides the tip; the object and cached references stay for the next Start.
    /// </summary>
    public void Close()
    {
        if (UI_ItemMonSampleTip)
        {
            UI_ItemMonSampleTip.SetActive(false);
        }
    }

    void Update()
    {

    }
}
