/*
 * Runs the in-game mail screen. It builds one list row per mail from the mail manager's saved and
 * unsaved mail, opens a chosen mail into a detail view with up to six attachment icons, and claims
 * attachments by sending a delete-mail message to the server. The map m_EmailInfo, from row object
 * to mail, is the shared state that every refresh, sort and count reads, and m_DeleteMail holds
 * the row being acted on. A claim only removes its row when the server answer reaches DelMail,
 * which also reopens m_CanSend so the per-frame claim-all loop in UpdateView can send the next
 * request.
 */
using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
internal class UIEmailPanel : UIBasePanel
{
    private GameObject m_SysEmail = null;
    private GameObject m_EmailContent = null;
    /// <summary>
    /// When true, SetMailPointState shows the city mail marker even if no listed mail carries
    /// attachments; ReqEmail clears it.
    /// </summary>
    private bool m_bIsNeedReq = false;
    private GameObject m_Panel;
    private UI_SystemEmailUI m_uiSysEmail;
    private UI_EmailInfoUI m_uiEmailInfo;
    private UI_EMailContentUI m_uiEmailContent;
    private GameObject m_GetItem;
    private UI_GetItemUI m_uiGetItem;
    private GameObject m_DeleteMail;
    /// <summary>
    /// World position of the last icon built by CreateItemIcon; InitView builds the content icons
    /// last, so ShowIconPos lays the confirm icons out around the last content icon's position.
    /// </summary>
    private float m_ItemIconx;
    private float m_ItemIcony;
    /// <summary>
    /// Seconds since claim-all started or since its last request; UpdateView adds each frame's
    /// delta and resets it on each send.
    /// </summary>
    private float m_allGetStartTm;
    /// <summary>
    /// Claim-all is running; UpdateView drives it each frame until no mail with attachments is
    /// left.
    /// </summary>
    private bool m_bStartGetMailReward;
    /// <summary>
    /// Allows one claim request at a time: cleared when UpdateView sends, set again by DelMail on
    /// the server answer, and by UpdateEmail and DelAllMail.
    /// </summary>
    private bool m_CanSend;
    /// <summary>
    /// Each list row object and the mail it shows; mail IDs in it are unique because AddEmailInfo
    /// skips IDs already present.
    /// </summary>
    private Dictionary<GameObject, CMail> m_EmailInfo = new Dictionary<GameObject, CMail>();
    /// <summary>
    /// Six icons on the get-item confirm view, laid out by ShowIconPos.
    /// </summary>
    private List<GameObject> m_LItemIcon = new List<GameObject>();
    /// <summary>
    /// Six icons in the mail detail view, one under each slot anchor; SetIcon fills both icon lists
    /// at the same index.
    /// </summary>
    private List<GameObject> m_LContentItemIcon = new List<GameObject>();
    /// <summary>
    /// Number of attachment slots; HaveAttachment can count seven, so a seventh attachment gets no
    /// icon.
    /// </summary>
    private int m_ITEMNUM = 6;
    /// <summary>
    /// Horizontal spacing in units between confirm icons.
    /// </summary>
    private float m_ItemIconConfirm = 100f;
    public bool ReqFlag
    {
        get
        {
            return this.m_bIsNeedReq;
        }
        set
        {
            this.m_bIsNeedReq = value;
        }
    }
    public UIEmailPanel(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }
    /// <summary>
    /// Creation order matters: the content and get-item views must exist before their components
    /// and buttons are read, and the confirm icons are built before the content icons so
    /// m_ItemIconx/y end at a content icon's position. The list is filled last, saved mail before
    /// unsaved.
    /// </summary>
    protected override void InitView()
    {
        JsonMgr.Init();
        // Loads the locally stored common mail into the manager before ShowSavedMail reads it.
        CMailMgr.GetInstance().GetSavedMailFromClient(CMailMgr.MailType.CommonMail);
        this.m_SysEmail = this.FrameObj;
        this.m_SysEmail.transform.parent = Mgr.UI.Root.transform;
        this.m_SysEmail.transform.localScale = Vector3.one;
        this.m_EmailContent = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_EMailContent, null);
        this.m_EmailContent.transform.parent = Mgr.UI.Root.transform;
        this.m_EmailContent.transform.localScale = Vector3.one;
        this.m_EmailContent.SetActive(false);
        this.m_uiSysEmail = this.m_SysEmail.GetComponent<UI_SystemEmailUI>();
        this.m_Panel = this.m_uiSysEmail.m_Panel;
        this.m_uiEmailContent = this.m_EmailContent.GetComponent<UI_EMailContentUI>();
        this.m_GetItem = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_GetItem, null);
        this.m_GetItem.transform.parent = Mgr.UI.Root.transform;
        this.m_GetItem.transform.localScale = Vector3.one;
        this.m_GetItem.SetActive(false);
        this.m_uiGetItem = this.m_GetItem.GetComponent<UI_GetItemUI>();
        UIEventListener.Get(this.m_uiGetItem.m_Button_Confirm.gameObject).onClick = new UIEventListener.VoidDelegate(this.CloseItemConfirm);
        // The back button plays its own sound in CloseSysMailView, so the listener's default
        // button sound is turned off.
        UIEventListener.Get(this.m_uiSysEmail.m_Back_SystemEmail).bPlayBtnMusic = false;
        UIEventListener.Get(this.m_uiSysEmail.m_Back_SystemEmail).onClick = new UIEventListener.VoidDelegate(this.CloseSysMailView);
        UIEventListener.Get(this.m_uiEmailContent.m_Button_CloseEmail.gameObject).onClick = new UIEventListener.VoidDelegate(this.CloseEMailContentView);
        UIEventListener.Get(this.m_uiSysEmail.m_Button_GetAll).onClick = new UIEventListener.VoidDelegate(this.GetAllMailReward);
        this.CreateGetItemConfirm();
        this.CreateContentItem();
        this.ShowSavedMail();
        this.ShowUnSavedMail();
    }
    /// <summary>
    /// Each time the panel finishes opening, claim-all is reset and new mail may be requested.
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        this.UpdateEmail();
    }
    public override void Update()
    {
        base.Update();
        this.UpdateView();
    }
    public override void DeActive()
    {
        base.DeActive();
    }
    private void UpdateView()
    {
        // Claim-all sends at most one request per frame and only while m_CanSend is open; the
        // server answer through DelMail reopens it, so mails are claimed one after another.
        if (this.m_bStartGetMailReward)
        {
            this.m_allGetStartTm += Time.deltaTime;
            if (this.m_CanSend)
            {
                int num = 0;
                using (Dictionary<GameObject, CMail>.Enumerator enumerator = this.m_EmailInfo.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        KeyValuePair<GameObject, CMail> current = enumerator.Current;
                        // Takes the first mail with attachments in dictionary order.
                        // DeleteMailClient first drops whatever row is still held in m_DeleteMail,
                        // then this mail is selected and OnGetItem sends its request; the loop
                        // breaks at once, so the dictionary is not walked again after
                        // DeleteMailClient may have changed it.
                        if (this.HaveAttachment(current.Value) != 0)
                        {
                            num++;
                            this.DeleteMailClient();
                            this.m_DeleteMail = current.Key;
                            this.OnGetItem(current.Key);
                            this.m_CanSend = false;
                            this.m_allGetStartTm = 0f;
                            break;
                        }
                    }
                }
                // No mail with attachments was found, so claim-all ends and the wait indicator is
                // hidden.
                if (num == 0)
                {
                    this.m_bStartGetMailReward = false;
                    this.m_allGetStartTm = 0f;
                    this.m_uiSysEmail.m_GameObject_WaitTime.SetActive(false);
                }
            }
        }
    }
    private void CloseItemConfirm(GameObject go)
    {
        this.m_GetItem.SetActive(false);
    }
    private void CloseSysMailView(GameObject go)
    {
        // A null sender means a call from code rather than a click, which closes without the back
        // sound.
        if (go != null)
        {
            MusicPlayer.StartPlayMusic(CTools.Instance().GetMusicNameByType(BtnMusicType.BtnMusic_back), false, 1f, true);
        }
        // A mail still shown is closed unclaimed, as by its own close button.
        if (this.m_EmailContent.activeSelf)
        {
            this.m_DeleteMail = null;
        }
        this.m_EmailContent.SetActive(false);
        base.DeActive();
    }
    private void CloseEMailContentView(GameObject go)
    {
        // DeleteMailClient hides the claim button, so it is shown again for the next mail opened.
        this.m_uiEmailContent.m_Button_GetItem.gameObject.SetActive(true);
        this.m_EmailContent.SetActive(false);
        // Closed unclaimed, the mail is no longer selected: claim-all removes a selected row from the list.
        this.m_DeleteMail = null;
    }
    /// <summary>
    /// Only starts claim-all; the requests are sent by UpdateView in later frames.
    /// </summary>
    public void GetAllMailReward(GameObject go)
    {
        this.m_bStartGetMailReward = true;
        this.m_allGetStartTm = 0f;
        this.m_uiSysEmail.m_GameObject_WaitTime.SetActive(true);
    }
    private void CreateGetItemConfirm()
    {
        int i = 0;
        while (i < this.m_ITEMNUM)
        {
            this.m_LItemIcon.Add(this.CreateItemIcon(i, this.m_GetItem.transform, false));
            i++;
        }
    }
    /// <summary>
    /// Builds one pooled item icon with a UIEquipPro for its item data and a press handler for
    /// tips. With lpZero it sits on its parent's origin; otherwise x is the icon's world x minus
    /// 200 plus 100 per index, so indices 0 to 5 run from x-200 to x+300.
    /// </summary>
    private GameObject CreateItemIcon(int num, Transform parent, bool lpZero)
    {
        GameObject gameObject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
        gameObject.AddComponent<UIEquipPro>();
        gameObject.transform.parent = parent;
        gameObject.transform.localScale = Vector3.one;
        if (lpZero)
        {
            gameObject.transform.localPosition = Vector3.zero;
        }
        else
        {
            gameObject.transform.localPosition = new Vector3(gameObject.transform.position.x - 200f + (float)(100 * num), gameObject.transform.position.y, 0f);
        }
        gameObject.transform.FindChild("m_name").gameObject.SetActive(true);
        gameObject.transform.FindChild("qualityeffect").gameObject.SetActive(true);
        gameObject.SetActive(true);
        // Overwritten by every icon built, so only the last one's position is kept.
        this.m_ItemIconx = gameObject.transform.position.x;
        this.m_ItemIcony = gameObject.transform.position.y;
        UIEventListener.Get(gameObject).onPress = new UIEventListener.BoolDelegate(this.IconPress);
        return gameObject;
    }
    /// <summary>
    /// Holding an icon shows the tip for the item set on it by SetIcon; releasing it closes the
    /// tip.
    /// </summary>
    public void IconPress(GameObject go, bool bIsPress)
    {
        if (bIsPress)
        {
            ShowTip.Instance.Start(go.GetComponent<UIEquipPro>().m_ItemPro.m_ItemID, DescTipType.Item, go.transform, false);
            return;
        }
        ShowTip.Instance.Close();
    }
    /// <summary>
    /// Anchors each detail-view icon on its own slot object, so index i here is slot i+1 for
    /// SetIcon.
    /// </summary>
    private void CreateContentItem()
    {
        List<GameObject> list = new List<GameObject>();
        list.Add(this.m_uiEmailContent.m_Itempos1);
        list.Add(this.m_uiEmailContent.m_Itempos2);
        list.Add(this.m_uiEmailContent.m_Itempos3);
        list.Add(this.m_uiEmailContent.m_Itempos4);
        list.Add(this.m_uiEmailContent.m_Itempos5);
        list.Add(this.m_uiEmailContent.m_Itempos6);
        int i = 0;
        while (i < this.m_ITEMNUM)
        {
            this.m_LContentItemIcon.Add(this.CreateItemIcon(i, list[i].transform, true));
            i++;
        }
    }
    public void ShowSavedMail()
    {
        this.AddEmailInfo(CMailMgr.GetInstance().GetSavedMail(), true);
    }
    public void ShowUnSavedMail()
    {
        this.AddEmailInfo(CMailMgr.GetInstance().GetUnSavedMail(), false);
    }
    /// <summary>
    /// Adds a row for each mail whose ID is not listed yet, then saves, re-sorts and refreshes the
    /// empty label, scrolling and city marker. Mail with no attachment is moved into saved storage
    /// at once, and when it came from the unsaved list a delete message is sent to the server too;
    /// mail with attachments stays where it is until it is claimed.
    /// </summary>
    private void AddEmailInfo(List<CMail> cMail, bool bIsSaved)
    {
        // Works on its own copy, so the count and indices stay fixed while AddMailToClient changes
        // the manager's saved and unsaved mail.
        cMail = new List<CMail>(cMail);
        int i = 0;
        while (i < cMail.Count)
        {
            bool flag = false;
            // flag: this mail carries at least one currency or item.
            flag = (0 != this.HaveAttachment(cMail[i]));
            bool flag2 = false;
            // Linear search by mail ID keeps a mail already shown from getting a second row.
            using (Dictionary<GameObject, CMail>.Enumerator enumerator = this.m_EmailInfo.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<GameObject, CMail> current = enumerator.Current;
                    if (current.Value.m_uiMailID == cMail[i].m_uiMailID)
                    {
                        flag2 = true;
                        break;
                    }
                }
            }
            if (!flag2)
            {
                GameObject gameObject = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_EmailInfo, null);
                this.m_uiEmailInfo = gameObject.GetComponent<UI_EmailInfoUI>();
                gameObject.transform.parent = this.m_Panel.transform;
                gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                this.m_uiEmailInfo.m_Label_NewMailTitle.text = cMail[i].m_szTitle;
                this.m_uiEmailInfo.m_Label_OldMailTitle.text = cMail[i].m_szTitle;
                string text = cMail[i].m_szContent;
                // The preview keeps the first 16 characters: a 20-character text shows as 16
                // characters plus "...", while 16 or fewer are shown whole.
                if (text.Length > 16)
                {
                    text = text.Substring(0, 16);
                    text += "...";
                }
                this.m_uiEmailInfo.m_Label_MailInfoTop20.text = text;
                uint num = 0u;
                // Live time is in seconds and shown as whole days rounded down: 200000 gives 2,
                // and 0 shows 0.
                if (cMail[i].m_uiLiveTime != 0u)
                {
                    uint uiLiveTime = cMail[i].m_uiLiveTime;
                    num = uiLiveTime / 86400u;
                }
                this.m_uiEmailInfo.m_Label_MailTime.text = num.ToString();
                // The days label is only shown for mail without attachments.
                this.m_uiEmailInfo.m_Label_MailTimebg.gameObject.SetActive(!flag);
                this.m_uiEmailInfo.m_Label_MailTime.gameObject.SetActive(!flag);
                // With no first item the row shows the icon of item 99; otherwise the first item's
                // icon and quality, with its atlas switched in only when the common icon atlases
                // hold it. An item lookup error leaves the row sprites as the prefab set them.
                if (cMail[i].m_uiItemID[0] == 0u)
                {
                    this.m_uiEmailInfo.m_Sprite_Icon.spriteName = CData_Item.GetInstance().GetValue_ByItemID(99).m_Icon;
                    this.m_uiEmailInfo.m_Sprite_Iconquality.spriteName = "iconquality_" + CData_Item.GetInstance().GetValue_ByItemID(99).m_Quality;
                }
                else
                {
                    CData_Item_Element value_ByItemID = CData_Item.GetInstance().GetValue_ByItemID((int)cMail[i].m_uiItemID[0]);
                    if (!value_ByItemID.GetError())
                    {
                        if (Mgr.UI.CommAtlas.m_IconAtlas.ContainsKey(value_ByItemID.m_atlas))
                        {
                            this.m_uiEmailInfo.m_Sprite_Icon.atlas = Mgr.UI.CommAtlas.m_IconAtlas[value_ByItemID.m_atlas];
                        }
                        this.m_uiEmailInfo.m_Sprite_Icon.spriteName = value_ByItemID.m_Icon;
                        this.m_uiEmailInfo.m_Sprite_Iconquality.spriteName = "iconquality_" + value_ByItemID.m_Quality;
                    }
                }
                // Read and unread mail use different backgrounds; SortMail also puts unread rows
                // first.
                this.m_uiEmailInfo.m_Sprite_BgOldMail.gameObject.SetActive(cMail[i].m_bIsRead);
                this.m_uiEmailInfo.m_Sprite_BgNewMail.gameObject.SetActive(!cMail[i].m_bIsRead);
                UIEventListener.Get(gameObject.gameObject).onClick = new UIEventListener.VoidDelegate(this.OpenMailContent);
                gameObject.SetActive(true);
                this.m_EmailInfo.Add(gameObject, cMail[i]);
                if (!flag)
                {
                    this.AddMailToClient(cMail[i]);
                    if (!bIsSaved)
                    {
                        CSMsgDeleteMail cSMsgDeleteMail = new CSMsgDeleteMail();
                        cSMsgDeleteMail.m_uiMailID = cMail[i].m_uiMailID;
                        AppInvoker.CallServer((int)MessageKind.ID_C2S_DEL_MAIL, new object[]
						{
							cSMsgDeleteMail
						});
                    }
                }
            }
            i++;
        }
        // Stored after the loop, so one write covers every mail moved in it.
        CMailMgr.GetInstance().StoreSavedMailToClient(CMailMgr.MailType.CommonMail);
        this.SortMail();
        this.ShowNoMailIcon();
        this.ProhibitDrag();
        UI_CityMainLogic.Instance().m_UIinfo.m_Sprite_MailPoint.gameObject.SetActive(this.StillHaveAttchmentMail());
    }
    /// <summary>
    /// Resets claim-all so a run left over from the last visit does not continue, then checks
    /// whether new mail must be asked for.
    /// </summary>
    private void UpdateEmail()
    {
        this.m_allGetStartTm = 0f;
        this.m_bStartGetMailReward = false;
        this.m_CanSend = true;
        this.ReqEmail();
        this.SetMailPointState();
    }
    /// <summary>
    /// Places rows in two passes, unread then read, 120 units apart starting at y 100; within a
    /// pass the order is the dictionary's. With two unread mails and one read mail the rows land at
    /// 100, -20 and -140.
    /// </summary>
    private void SortMail()
    {
        int num = 0;
        for (int i = 0; i < 2; i++)
        {
            using (Dictionary<GameObject, CMail>.Enumerator enumerator = this.m_EmailInfo.GetEnumerator())
            {
                while (enumerator.MoveNext())
                {
                    KeyValuePair<GameObject, CMail> current = enumerator.Current;
                    if ((!current.Value.m_bIsRead && i == 0) || (current.Value.m_bIsRead && i == 1))
                    {
                        current.Key.transform.localPosition = new Vector3(0f, 100f - (float)num * 120f, 0f);
                        num++;
                    }
                }
            }
        }
    }
    /// <summary>
    /// New mail is only asked for when no listed mail still has attachments; the need flag is
    /// cleared in either case.
    /// </summary>
    private void ReqEmail()
    {
        this.m_bIsNeedReq = false;
        if (this.StillHaveMailClient())
        {
            return;
        }
        this.SetMailPointState();
        CMailMgr.GetInstance().ReqNewMail();
    }
    public void SetMailPointState()
    {
        UI_CityMainLogic.Instance().m_UIinfo.m_Sprite_MailPoint.gameObject.SetActive(this.m_bIsNeedReq || this.StillHaveAttchmentMail());
    }
    /// <summary>
    /// True when any listed mail has attachments; gives the same answer as StillHaveAttchmentMail.
    /// </summary>
    public bool StillHaveMailClient()
    {
        bool result = false;
        using (Dictionary<GameObject, CMail>.Enumerator enumerator = this.m_EmailInfo.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<GameObject, CMail> current = enumerator.Current;
                if (this.HaveAttachment(current.Value) != 0)
                {
                    result = true;
                    break;
                }
            }
        }
        return result;
    }
    /// <summary>
    /// Counts nonzero attachment kinds, not amounts: four currencies plus three item slots, so the
    /// result is 0 to 7; a mail with coins and two items gives 3. The mail's item array needs at
    /// least three entries.
    /// </summary>
    private int HaveAttachment(CMail cm)
    {
        int num = 0;
        if (cm.m_iDiamondMoney != 0)
        {
            num++;
        }
        if (cm.m_iMedalMoney != 0)
        {
            num++;
        }
        if (cm.m_iCoinMoney != 0)
        {
            num++;
        }
        if (cm.m_iBattleMoney != 0)
        {
            num++;
        }
        if (cm.m_uiItemID[0] != 0u)
        {
            num++;
        }
        if (cm.m_uiItemID[1] != 0u)
        {
            num++;
        }
        if (cm.m_uiItemID[2] != 0u)
        {
            num++;
        }
        return num;
    }
    public bool StillHaveAttchmentMail()
    {
        using (Dictionary<GameObject, CMail>.Enumerator enumerator = this.m_EmailInfo.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<GameObject, CMail> current = enumerator.Current;
                if (this.HaveAttachment(current.Value) != 0)
                {
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Marks the mail read, fills the detail view and attachment icons, selects the row in
    /// m_DeleteMail so the claim button acts on it, and saves the read state.
    /// </summary>
    private void OpenMailContent(GameObject go)
    {
        this.m_EmailInfo[go].m_bIsRead = true;
        this.SortMail();
        this.InitMailContent();
        this.m_uiEmailContent.m_Label_MailTitle.text = this.m_EmailInfo[go].m_szTitle;
        // Drops the last character of the stored player name, so the name must not be empty; it
        // fills the second placeholder of the MailMyName text, and the first placeholder gets an
        // empty string.
        string text = UnitySystemConf.SystemData.m_strName.Substring(0, UnitySystemConf.SystemData.m_strName.Length - 1);
        string name = DataHelper.GetValue_ByIndex_AttributeName("MailMyName").m_Name;
        string text2 = string.Format(name, string.Empty, text);
        this.m_uiEmailContent.m_Label_MailMyName.text = text2;
        // Content is split on the literal {3}: "A{3}B" gives body "A", indented by four spaces,
        // and writer "B"; any middle parts are not shown. Without the marker the whole text is the
        // body and the writer label stays empty from InitMailContent.
        Regex regex = new Regex("\\{3\\}");
        string[] array = regex.Split(this.m_EmailInfo[go].m_szContent);
        if (array.Length >= 2)
        {
            string text3 = "    " + array[0];
            this.m_uiEmailContent.m_Label_MailContents.text = text3;
            this.m_uiEmailContent.m_Label_MailWriter.text = array[array.Length - 1];
        }
        else
        {
            this.m_uiEmailContent.m_Label_MailContents.text = array[0];
        }
        DateTime dateTime = CTools.Instance().TransTimeToServerZone((int)this.m_EmailInfo[go].m_uiCreateTime);
        this.m_uiEmailContent.m_Label_MailCreateTime.text = dateTime.ToString("yyyy.MM.dd HH:mm");
        // Assigning onClick replaces the earlier handler, so opening many mails does not stack
        // claim handlers.
        UIEventListener.Get(this.m_uiEmailContent.m_Button_GetItem).onClick = new UIEventListener.VoidDelegate(this.OnGetItem);
        this.m_uiEmailContent.m_Sprite_NoGetItem.gameObject.SetActive(false);
        // All detail icons are hidden first; SetIcon shows only the slots it fills.
        using (List<GameObject>.Enumerator enumerator = this.m_LContentItemIcon.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                GameObject current2 = enumerator.Current;
                current2.SetActive(false);
            }
        }
        if (this.HaveAttachment(this.m_EmailInfo[go]) != 0)
        {
            // Slots fill in order from 1: diamond (item 50), coin (51), medal (55), battle
            // currency (53), then the three items, each only if its table entry is found and a
            // slot is left. A mail with coins and one item uses slots 1 and 2.
            int num = 1;
            if (this.m_EmailInfo.ContainsKey(go))
            {
                if (this.m_EmailInfo[go].m_iDiamondMoney != 0 && null != CData_Item.GetInstance().GetValue_ByItemID(50) && num <= this.m_ITEMNUM)
                {
                    this.SetIcon(num, 50, this.m_EmailInfo[go].m_iDiamondMoney);
                    num++;
                }
                if (this.m_EmailInfo[go].m_iCoinMoney != 0 && null != CData_Item.GetInstance().GetValue_ByItemID(51) && num <= this.m_ITEMNUM)
                {
                    this.SetIcon(num, 51, this.m_EmailInfo[go].m_iCoinMoney);
                    num++;
                }
                if (this.m_EmailInfo[go].m_iMedalMoney != 0 && null != CData_Item.GetInstance().GetValue_ByItemID(55) && num <= this.m_ITEMNUM)
                {
                    this.SetIcon(num, 55, this.m_EmailInfo[go].m_iMedalMoney);
                    num++;
                }
                if (this.m_EmailInfo[go].m_iBattleMoney != 0 && null != CData_Item.GetInstance().GetValue_ByItemID(53) && num <= this.m_ITEMNUM)
                {
                    this.SetIcon(num, 53, this.m_EmailInfo[go].m_iBattleMoney);
                    num++;
                }
                if (this.m_EmailInfo[go].m_uiItemID[0] != 0u && !CData_Item.GetInstance().GetValue_ByItemID((int)this.m_EmailInfo[go].m_uiItemID[0]).GetError() && num <= this.m_ITEMNUM)
                {
                    this.SetIcon(num, (int)this.m_EmailInfo[go].m_uiItemID[0], (int)this.m_EmailInfo[go].m_usItemNum[0]);
                    num++;
                }
                if (this.m_EmailInfo[go].m_uiItemID[1] != 0u && !CData_Item.GetInstance().GetValue_ByItemID((int)this.m_EmailInfo[go].m_uiItemID[1]).GetError() && num <= this.m_ITEMNUM)
                {
                    this.SetIcon(num, (int)this.m_EmailInfo[go].m_uiItemID[1], (int)this.m_EmailInfo[go].m_usItemNum[1]);
                    num++;
                }
                if (this.m_EmailInfo[go].m_uiItemID[2] != 0u && !CData_Item.GetInstance().GetValue_ByItemID((int)this.m_EmailInfo[go].m_uiItemID[2]).GetError() && num <= this.m_ITEMNUM)
                {
                    this.SetIcon(num, (int)this.m_EmailInfo[go].m_uiItemID[2], (int)this.m_EmailInfo[go].m_usItemNum[2]);
                    num++;
                }
            }
        }
        else
        {
            this.m_uiEmailContent.m_ui_mailgetitem.SetActive(false);
        }
        // Selects this row as the target of OnGetItem, ShowIconPos and DeleteMailClient.
        this.m_DeleteMail = go;
        this.ShowIconPos();
        CMailMgr.GetInstance().SetSavedMailToRead(this.m_EmailInfo[go]);
        CMailMgr.GetInstance().StoreSavedMailToClient(CMailMgr.MailType.CommonMail);
        // Switches the row to the read background without rebuilding it.
        this.m_uiEmailInfo = go.GetComponent<UI_EmailInfoUI>();
        this.m_uiEmailInfo.m_Sprite_BgOldMail.gameObject.SetActive(true);
        this.m_uiEmailInfo.m_Sprite_BgNewMail.gameObject.SetActive(false);
        UI_CityMainLogic.Instance().m_UIinfo.m_Sprite_MailPoint.gameObject.SetActive(this.StillHaveAttchmentMail());
        this.m_uiEmailContent.m_Button_GetItem.SetActive(true);
        this.m_EmailContent.SetActive(true);
    }
    /// <summary>
    /// Moves a mail from the manager's unsaved mail into its saved mail; the caller stores the
    /// result.
    /// </summary>
    private void AddMailToClient(CMail cM)
    {
        CMailMgr.GetInstance().AddSavedMail(cM);
        CMailMgr.GetInstance().DelUnSavedMail(cM);
    }
    private void ShowNoMailIcon()
    {
        this.m_uiSysEmail.m_Label_NoMail.gameObject.SetActive(0 == this.m_EmailInfo.Count);
    }
    /// <summary>
    /// Dragging is only enabled with three or more rows.
    /// </summary>
    private void ProhibitDrag()
    {
        this.m_uiSysEmail.m_Panel.GetComponent<UIScrollView>().enabled = (3 <= this.m_EmailInfo.Count);
    }
    /// <summary>
    /// Clears the labels that OpenMailContent does not always set and shows the attachment area
    /// again, which a mail without attachments hides.
    /// </summary>
    private void InitMailContent()
    {
        this.m_uiEmailContent.m_Label_MailTitle.text = string.Empty;
        this.m_uiEmailContent.m_Label_MailMyName.text = string.Empty;
        this.m_uiEmailContent.m_Label_MailWriter.text = string.Empty;
        this.m_uiEmailContent.m_Label_MailCreateTime.text = string.Empty;
        this.m_uiEmailContent.m_ui_mailgetitem.SetActive(true);
    }
    /// <summary>
    /// Slot num counts from 1, so num 1 fills index 0 of both the detail icons and the confirm
    /// icons; values outside 1 to 6 do nothing. Only the detail icon is shown here; ShowIconPos
    /// shows the confirm icons.
    /// </summary>
    private void SetIcon(int num, int id, int itemNum)
    {
        if (0 < num && num < 7)
        {
            this.m_LContentItemIcon[num - 1].GetComponent<UIEquipPro>().SetItemPro(id);
            this.m_LContentItemIcon[num - 1].GetComponent<UIEquipPro>().ShowNum(itemNum, true);
            this.m_LContentItemIcon[num - 1].transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(id).m_ItemName;
            this.m_LContentItemIcon[num - 1].transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(id).m_Quality;
            this.m_LItemIcon[num - 1].GetComponent<UIEquipPro>().SetItemPro(id);
            this.m_LItemIcon[num - 1].GetComponent<UIEquipPro>().ShowNum(itemNum, true);
            this.m_LItemIcon[num - 1].transform.FindChild("m_name").GetComponent<UILabel>().text = CData_Item.GetInstance().GetValue_ByItemID(id).m_ItemName;
            this.m_LItemIcon[num - 1].transform.FindChild("qualityeffect").GetComponent<UISprite>().spriteName = "iconqualitybg_" + CData_Item.GetInstance().GetValue_ByItemID(id).m_Quality;
            this.m_LContentItemIcon[num - 1].SetActive(true);
        }
    }
    /// <summary>
    /// Shows as many confirm icons as the selected mail has attachment kinds, at most six, in a row
    /// starting 250 units left of the stored icon position and 100 apart; three give x-250, x-150
    /// and x-50. With two icons the second is placed at x+100. Nothing is shown with no attachments
    /// or no listed selection.
    /// </summary>
    private void ShowIconPos()
    {
        for (int i = 0; i < this.m_ITEMNUM; i++)
        {
            this.m_LItemIcon[i].SetActive(false);
        }
        if (!this.m_EmailInfo.ContainsKey(this.m_DeleteMail))
        {
            return;
        }
        int num = (this.HaveAttachment(this.m_EmailInfo[this.m_DeleteMail]) > this.m_ITEMNUM) ? this.m_ITEMNUM : this.HaveAttachment(this.m_EmailInfo[this.m_DeleteMail]);
        switch (num)
        {
        case 1:
            {
                this.m_LItemIcon[0].transform.localPosition = new Vector3(this.m_ItemIconx - 250f, this.m_ItemIcony, 1f);
                this.m_LItemIcon[0].SetActive(true);
                break;
            }
        case 2:
            {
                this.m_LItemIcon[0].transform.localPosition = new Vector3(this.m_ItemIconx - 250f, this.m_ItemIcony, 1f);
                this.m_LItemIcon[1].transform.localPosition = new Vector3(this.m_ItemIconx + this.m_ItemIconConfirm, this.m_ItemIcony, 1f);
                this.m_LItemIcon[0].SetActive(true);
                this.m_LItemIcon[1].SetActive(true);
                break;
            }
        case 3:
            {
                for (int i = 0; i < 3; i++)
                {
                    this.m_LItemIcon[i].transform.localPosition = new Vector3(this.m_ItemIconx - 250f + this.m_ItemIconConfirm * (float)i, this.m_ItemIcony, 1f);
                    this.m_LItemIcon[i].SetActive(true);
                }
                break;
            }
        case 4:
            {
                for (int i = 0; i < 4; i++)
                {
                    this.m_LItemIcon[i].transform.localPosition = new Vector3(this.m_ItemIconx - 250f + this.m_ItemIconConfirm * (float)i, this.m_ItemIcony, 1f);
                    this.m_LItemIcon[i].SetActive(true);
                }
                break;
            }
        case 5:
            {
                for (int j = 0; j < 5; j++)
                {
                    this.m_LItemIcon[j].transform.localPosition = new Vector3(this.m_ItemIconx - 250f + this.m_ItemIconConfirm * (float)j, this.m_ItemIcony, 1f);
                    this.m_LItemIcon[j].SetActive(true);
                }
                break;
            }
        case 6:
            {
                for (int k = 0; k < 6; k++)
                {
                    this.m_LItemIcon[k].transform.localPosition = new Vector3(this.m_ItemIconx - 250f + this.m_ItemIconConfirm * (float)k, this.m_ItemIcony, 1f);
                    this.m_LItemIcon[k].SetActive(true);
                }
                break;
            }
        }
    }
    /// <summary>
    /// Claims the selected mail. Mail without attachments is dropped locally at once; otherwise the
    /// detail view closes and a delete-mail message goes to the server, and the row stays until
    /// DelMail handles the answer. The clicked object is not used, so UpdateView can pass the row
    /// itself.
    /// </summary>
    private void OnGetItem(GameObject go)
    {
        if (!this.m_EmailInfo.ContainsKey(this.m_DeleteMail))
        {
            return;
        }
        if (this.HaveAttachment(this.m_EmailInfo[this.m_DeleteMail]) == 0)
        {
            this.DeleteMailClient();
            return;
        }
        this.m_EmailContent.SetActive(false);
        if (this.m_EmailInfo.ContainsKey(this.m_DeleteMail))
        {
            CSMsgDeleteMail cSMsgDeleteMail = new CSMsgDeleteMail();
            cSMsgDeleteMail.m_uiMailID = this.m_EmailInfo[this.m_DeleteMail].m_uiMailID;
            AppInvoker.CallServer((int)MessageKind.ID_C2S_DEL_MAIL, new object[]
			{
				cSMsgDeleteMail
			});
        }
    }
    /// <summary>
    /// Removes the selected row from the manager's unsaved mail, the map and the scene, clears the
    /// selection and refreshes the list state. The detail view switches to its claimed look: claim
    /// button hidden, claimed sprite shown.
    /// </summary>
    private void DeleteMailClient()
    {
        // Unity's object test is false for a null or destroyed row, so the map is left alone then.
        if (this.m_DeleteMail)
        {
            if (!this.m_EmailInfo.ContainsKey(this.m_DeleteMail))
            {
                return;
            }
            CMailMgr.GetInstance().DelUnSavedMail(this.m_EmailInfo[this.m_DeleteMail]);
            this.m_EmailInfo.Remove(this.m_DeleteMail);
        }
        UnityEngine.Object.Destroy(this.m_DeleteMail);
        this.m_DeleteMail = null;
        this.m_uiEmailContent.m_Sprite_NoGetItem.gameObject.SetActive(true);
        this.m_uiEmailContent.m_Button_GetItem.gameObject.SetActive(false);
        this.ShowNoMailIcon();
        this.ProhibitDrag();
        this.SetMailPointState();
        this.SortMail();
    }
    /// <summary>
    /// Handles the server's answer to a delete-mail request. It always reopens m_CanSend so
    /// claim-all can go on, and removes the selected row only if it still has attachments; with no
    /// selection, or a mail without attachments, it returns early.
    /// </summary>
    public void DelMail(SCMsgResponseDelMail rd)
    {
        this.m_CanSend = true;
        this.ShowNoMailIcon();
        this.ProhibitDrag();
        if (null == this.m_DeleteMail)
        {
            return;
        }
        if (!this.m_EmailInfo.ContainsKey(this.m_DeleteMail))
        {
            return;
        }
        if (this.HaveAttachment(this.m_EmailInfo[this.m_DeleteMail]) == 0)
        {
            return;
        }
        this.DeleteMailClient();
        this.SortMail();
        this.SetMailPointState();
    }
    /// <summary>
    /// Swaps the detail view for the get-item confirm view filled by SetIcon and ShowIconPos.
    /// </summary>
    private void OpenGetItemConfirm()
    {
        this.m_EmailContent.SetActive(false);
        this.m_GetItem.SetActive(true);
    }
    /// <summary>
    /// Destroys every row and empties the map, ending any claim-all; the city marker is hidden only
    /// when the city UI info exists.
    /// </summary>
    public void DelAllMail()
    {
        using (Dictionary<GameObject, CMail>.Enumerator enumerator = this.m_EmailInfo.GetEnumerator())
        {
            while (enumerator.MoveNext())
            {
                KeyValuePair<GameObject, CMail> current = enumerator.Current;
                UnityEngine.Object.Destroy(current.Key);
            }
        }
        this.m_EmailInfo.Clear();
        this.m_CanSend = true;
        this.m_bStartGetMailReward = false;
        if (null != UI_CityMainLogic.Instance().m_UIinfo)
        {
            UI_CityMainLogic.Instance().m_UIinfo.m_Sprite_MailPoint.gameObject.SetActive(false);
        }
    }
}
