/*
 * Shows the player's chat blacklist as a vertical list of rows and lets the player remove any
 * entry. InitView attaches a row component to a hidden template and wires both close controls.
 * ActiveComplete then calls ShowUI, which destroys the old rows and clones one row per entry from
 * CreatePlayerChat.GetLaiHeiNew. Clicking a row's cancel button looks up its account ID in
 * chatHInfos, removes it through CreatePlayerChat and rebuilds the whole list.
 */
using UnityEngine;
using System.Collections.Generic;

class CPlayerChatBlackList : UIBasePanel
{
    public UI_PlayerChatBlackListUI m_UIInfo = null;

    public List<GameObject> LaheiListInfos = new List<GameObject>();
    /// <summary>
    /// Maps each row's cancel button to the account ID shown in that row, so onBtnRemove can tell
    /// which entry was clicked.
    /// </summary>
    public Dictionary<GameObject, uint> chatHInfos = new Dictionary<GameObject, uint>();  //    黑名单列表

    /// <summary>
    /// Count of rows placed so far; ShowUI resets it and each new row uses it to step down.
    /// </summary>
    private int nListNum = 0;
    public CPlayerChatBlackList(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }

    public override void Active(object arg)
    {
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ShowUI();
    }

    protected override void InitView()
    {
        base.InitView();

        m_UIInfo = FrameObj.GetComponent<UI_PlayerChatBlackListUI>();
        UIEventListener.Get(m_UIInfo.m_Button_Close).onClick = OnBtnClose;
        UIEventListener.Get(m_UIInfo.m_Sprite_Bg3.gameObject).onClick = OnBtnClose;

        // The template stays hidden so only its clones appear, and each clone carries a copy of
        // this component with its label and cancel button fields.
        UIPlayerChatBlackListInfo m_BlackListInfo = m_UIInfo.m_BlackListSamplexx.AddComponent<UIPlayerChatBlackListInfo>();
        m_BlackListInfo.m_Button_Cancal = m_UIInfo.m_Button_Cancal;
        m_BlackListInfo.m_Label_PlayerName = m_UIInfo.m_Label_PlayerName;
        if (m_BlackListInfo.gameObject.activeSelf)
        {
            m_BlackListInfo.gameObject.SetActive(false);
        }
    }

    private void ShowUI()
    {
        foreach (GameObject obj in LaheiListInfos)
        {
            GameObject.Destroy(obj);// 移除
        }

        LaheiListInfos.Clear();

        nListNum = 0;
        Dictionary<uint, string> mMailLaheiNew = CreatePlayerChat.GetInstance().GetLaiHeiNew();  //玩家黑名单列表
        foreach (KeyValuePair<uint, string> pair in mMailLaheiNew)
        {
            AddLaheiList(pair.Key, pair.Value);
        }
    }

    private void AddLaheiList(uint uiAccID ,string strName)
    {
        GameObject mMailPlayerInfoObj = (GameObject)Object.Instantiate(m_UIInfo.m_BlackListSamplexx);
        UIPlayerChatBlackListInfo mMailPlayerInfo = mMailPlayerInfoObj.GetComponent<UIPlayerChatBlackListInfo>();

        mMailPlayerInfoObj.transform.parent = m_UIInfo.m_BlackListGroup.transform;
        mMailPlayerInfoObj.transform.localScale = Vector3.one;
        // Each row sits 67 units below the previous one, starting at the template's y; e.g. with
        // the template at y 100, the third row (nListNum 2) lands at y -34.
        mMailPlayerInfoObj.transform.localPosition = new Vector3(0, m_UIInfo.m_BlackListSamplexx.transform.localPosition.y + nListNum * (-67), 0);
        nListNum++;

        mMailPlayerInfoObj.SetActive(true);

        mMailPlayerInfo.m_Label_PlayerName.text = strName;
        chatHInfos.Add(mMailPlayerInfo.m_Button_Cancal, uiAccID);
        UIEventListener.Get(mMailPlayerInfo.m_Button_Cancal).onClick = onBtnRemove;

        LaheiListInfos.Add(mMailPlayerInfoObj);
    }

    void onBtnRemove(GameObject go)
    {
        uint accId = chatHInfos[go];
        CreatePlayerChat.GetInstance().RemoveLaHei(accId);
        // The list is rebuilt from the source dictionary after a removal instead of deleting a
        // single row, so the rows and the data stay in step.
        ShowUI();
    }

    void OnBtnClose(GameObject go)
    {
        this.DeActive();
    }

    public override void DeActive()
    {
        base.DeActive();
    }

    public class UIPlayerChatBlackListInfo : MonoBehaviour
    {
        public GameObject m_Button_Cancal = null;
        public UILabel m_Label_PlayerName = null;
    }

}
