/*
 * Shows a chest-opening panel. When activation completes, it hides the close button and queues a
 * load of the open-chest model if none exists yet. It also starts a coroutine on Mgr.Instance that
 * waits 1.5 s, shows the box icon and plays a sound, then lays out one tweened icon per dropped
 * item and reveals the close button 1.5 s later. SetItemData must be called before activation,
 * because the layout reads the stored drop data. Closing plays the item-count effect, destroys the
 * spawned icons and may notify the SpringHunting panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

class ChestInfoFrame : UIBasePanel
{
    private UI_BaoXiangGetInfoUI Script;
    /// <summary>
    /// Holds the icons spawned by ShowDropAwardWrapUI so that DeActive can destroy them.
    /// </summary>
    List<GameObject> itemList=new List<GameObject>();
    private OpenDropItemWrap dropItem = null;
    public GameObject m_model = null;

    public bool bViewShow = false;

    public ChestInfoFrame(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
  
    }

    protected override void InitView()
    {

        Script = frameObj.GetComponent<UI_BaoXiangGetInfoUI>();
    }

    protected override void ActiveComplete()
    {
        //--------创建共享对象-------
        Create();
        //--------------------------
        base.ActiveComplete();

        // The close button stays hidden until the coroutine turns it on, after the icons have been
        // laid out.
        Script.m_Button_Close.SetActive(false);
        Show();
    }

    public void Create()
    {
        
    }

    public override void DeActive()
    {
        // Icons are destroyed only when InitView found the UI script on the frame object.
        if (Script)
        {
            for (int i = 0; i < itemList.Count; i++)
            {
                Object.Destroy(itemList[i]);

            }
            itemList.Clear();
        }

        base.DeActive();
    }

    public void SetItemData(OpenDropItemWrap dropItem)
    {
        this.dropItem = dropItem;
    }

    private void Show()
    {
        // m_model persists across activations, so the model load is queued only once; CreatModel
        // fills it when loading finishes.
        if (null == m_model)
        {
            Game.ResourceManager.Instance.AddTaskLoad("map_baoxiang_02_open", CreatModel);
        }

        Mgr.Instance.StartCoroutine(OpenDropAwardWrap());

        UIEventListener.Get(Script.m_Button_Close).onClick = OnClose;
    }

    void OnClose(GameObject go)
    {
        playDropItemNumEffect(this.dropItem);
        DeActive();
        bViewShow = false;
        // The chest callback runs only when SpringHunting reports its chest flag and has a monster
        // manager.
        SpringHunting panel = Mgr.UI.GetPanel<SpringHunting>(FrameID.FRAME_SPRINGHUNTING);
        if (panel.GetChestFlag)
        {
            if (panel.GetMonMgr != null)
            {
                panel.OnChestGet();
            }
        }
    }

    public void playDropItemNumEffect(OpenDropItemWrap dropItem)
    {
        // Sums counts per item id, e.g. drops (5,2), (5,3), (7,1) give {5:5, 7:1}; a null or empty
        // drop skips the effect.
        Dictionary<int, int> itemNum = new Dictionary<int, int>();
        if (dropItem != null)
        {
            for (int i = 0; i < dropItem.m_vecItem.Length; i++)
            {
                if (!itemNum.ContainsKey((int)dropItem.m_vecItem[i].uiID))
                {
                    itemNum.Add((int)dropItem.m_vecItem[i].uiID, (int)dropItem.m_vecItem[i].uiNum);
                    continue;
                }
                itemNum[(int)dropItem.m_vecItem[i].uiID] += (int)dropItem.m_vecItem[i].uiNum;
            }
        }
        if (itemNum.Count > 0)
        {
            GameAllEx.Instance.playItemNumEffect(itemNum, false);
        }
    }


    private void ShowDropAwardWrapUI()
    {
        bViewShow = true;

        DropAwardWrap[] dropItemArray = dropItem.m_vecItem;
        // Each icon's target x is -201 + 134·i, and indices above 4 drop 175 units, e.g. i=2 goes
        // to (67,0) and i=5 goes to (469,-175).
        float item_width = 134;
        float item_space_x = -201f;

        float item_space_y = 0;
        float item_space_y_space = -175f;

        for (int i = 0; i < dropItemArray.Length; i++)
        {
            GameObject item = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, Script.m_ItemGroup);
            // Parks the icon off-screen until its tween starts from (0,-150).
            item.transform.localPosition = new Vector3(3000f, 3000, 0);

            UIEquipPro pro = item.AddComponent<UIEquipPro>();
            pro.ShowAwardItem((int)dropItemArray[i].uiID, (int)dropItemArray[i].uiNum);

            TweenPosition tp = item.AddComponent<TweenPosition>();
            tp.from = new Vector3(0, -150f, 0);
            tp.to = new Vector3(item_space_x + item_width * i, item_space_y + item_space_y_space * (i > 4 ? 1 : 0), 0);
            tp.duration = 0.2f;
            // Each icon begins its move and grow 0.4 s after the previous one.
            tp.delay = 0.4f * i;

            TweenScale ts = item.AddComponent<TweenScale>();
            ts.from = Vector3.zero;
            ts.to = Vector3.one;
            ts.duration = 0.2f;
            ts.delay = 0.4f * i;

            itemList.Add(item);

            UIEventListener.Get(item).onPress = IconPress;
        }
        
    }

    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform);
        }
        else
        {
            ShowTip.Instance.Close();
        }
    }

    public IEnumerator OpenDropAwardWrap()
    {
        float fTime = 1.5f;
        float closeButtonShowTime = 1.5f;
        yield return new WaitForSeconds(fTime);


        if (Script.m_BoxIcon != null) Script.m_BoxIcon.SetActive(true);

        MusicPlayer.StartPlayMusic("Sounds/UI/openbox", false, 1f, true);

        ShowDropAwardWrapUI();

        yield return new WaitForSeconds(closeButtonShowTime);
        Script.m_Button_Close.SetActive(true);
    }

    void CreatModel(Object obj)
    {
        Transform parent = Script.m_BoxPos.transform;
        // Nothing is created if the anchor or the loaded asset is null, so m_model stays null.
        if (parent == null)
        {
            return;
        }
        if (null == obj)
        {
            return;
        }
        m_model = Object.Instantiate(obj, new Vector3(0f, 0f, 0f), Quaternion.identity) as GameObject;
        m_model.transform.parent = parent;

        // The model is scaled up 196 times to suit the UI anchor it is parented to.
        m_model.transform.localScale = new Vector3(196f, 196f, 196f);
        m_model.transform.localRotation = Quaternion.Euler(15, -130, 20);
        m_model.transform.localPosition = Vector3.zero;

        Transform bx = m_model.transform.FindChild("map_baoxiang_02");
        if (bx != null)
        {
            EffUtil.FilterNode(bx.gameObject);
        }
        
    }
}
