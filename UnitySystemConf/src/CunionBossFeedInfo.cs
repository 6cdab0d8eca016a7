/*
 * Lists the stored feed records when the panel opens, one label per entry cloned from a template
 * label and filled by CunionSacred.SetDesc. Labels stack downward from y 175 in steps of 90. For
 * example, the third entry (i 2) sits at y -5. ClearData runs both on activation and on
 * deactivation, so the list never duplicates.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 工会神殿 镇魂记录
/// </summary>
class CunionBossFeedInfo : UIBasePanel
{
    List<GameObject> m_feedList = new List<GameObject>();
    public CunionBossFeedInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {

    }

    public UI_UnionSacredFeedListUI FeedListInfo
    {
        get { return FrameObj ? FrameObj.GetComponent<UI_UnionSacredFeedListUI>() : null; }
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        ClearData();
        UIEventListener.Get(FeedListInfo.m_Button_CloseSFL).onClick = OnClosePanel;
        CunionSacred panel = Mgr.UI.GetPanel<CunionSacred>(FrameID.FRAME_UNIONSACRED);
        for (int i = 0; i < UnitySystemConf.SystemData.m_UnionSacredInfo.m_FeedNews.Count; i++)
        {
            GameObject tag_Desc = (GameObject)GameObject.Instantiate(FeedListInfo.m_Label_SFDec.gameObject);
            tag_Desc.SetActive(true);
            tag_Desc.transform.parent = FeedListInfo.m_SFList.transform;
            tag_Desc.transform.localPosition = new Vector3(0f, 175 - i * 90, 0f);
            tag_Desc.transform.localScale = Vector3.one;
            UILabel tag = tag_Desc.GetComponent<UILabel>();
            m_feedList.Add(tag_Desc);
            // Assumes the sacred panel exists; the label text comes from it.
            panel.SetDesc(UnitySystemConf.SystemData.m_UnionSacredInfo.m_FeedNews[i], tag_Desc.GetComponent<UILabel>());
        }
    }
    public override void DeActive()
    {
        base.DeActive();
        ClearData();
    }
    private void ClearData()
    {
        for (int i = 0; i < m_feedList.Count; i++)
        {
            GameObject.Destroy(m_feedList[i]);
        }
        m_feedList.Clear();
    }
    private void OnClosePanel(GameObject go)
    {
        DeActive();
    }
}//End Class
