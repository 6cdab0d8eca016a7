/*
 * Binds a sweep result view to the objects under this transform: InitView finds each child by a
 * slash-separated path and stores either its GameObject or its UILabel component. The fields stay
 * null until InitView runs, so other code should read them only after that call. Two containers,
 * the sweep list and the item reward position, are cached along with the children inside them.
 */
using UnityEngine;

public class UI_SweepInfoUI : UIScriptInfo
{
    public UnityEngine.GameObject m_GameObject_SweepFinishNew;
    public UnityEngine.GameObject m_GameObject_SweepList;
    public UILabel m_Label_GoldReward;
    public UILabel m_Label_text1;
    public UILabel m_Label_SweepRound;
    public UILabel m_Label_text2;
    public UnityEngine.GameObject m_GameObject_ItemRewardPos;
    public UnityEngine.GameObject m_GameObject_ItemPos1;
    public UnityEngine.GameObject m_GameObject_ItemPos2;
    public UnityEngine.GameObject m_GameObject_ItemPos3;
    public UnityEngine.GameObject m_GameObject_ItemPos4;
    public UnityEngine.GameObject m_GameObject_ItemPos5;
    public UILabel m_Label_text3;

    public UI_SweepInfoUI()
    {

    }

    public override void InitView()
    {
        // With no game object there is no tree to search, so the method returns early and leaves
        // every field as it was.
        if (this.gameObject == null)
            return;
        // Each lookup starts again from this transform, so these lines can run in any order. If a
        // child is missing, FindChild yields null and the .gameObject access that follows throws.
        this.m_GameObject_SweepFinishNew = this.transform.FindChild("m_GameObject_SweepFinishNew").gameObject;
        this.m_GameObject_SweepList = this.transform.FindChild("m_GameObject_SweepList").gameObject;
        // GameObject_SweepInfoTitle is only a step in the path and gets no field. A node that
        // exists but has no UILabel leaves the field null instead of throwing.
        this.m_Label_GoldReward = this.transform.FindChild("m_GameObject_SweepList/GameObject_SweepInfoTitle/m_Label_GoldReward").GetComponent<UILabel>();
        this.m_Label_text1 = this.transform.FindChild("m_GameObject_SweepList/GameObject_SweepInfoTitle/m_Label_text1").GetComponent<UILabel>();
        this.m_Label_SweepRound = this.transform.FindChild("m_GameObject_SweepList/GameObject_SweepInfoTitle/m_Label_SweepRound").GetComponent<UILabel>();
        this.m_Label_text2 = this.transform.FindChild("m_GameObject_SweepList/GameObject_SweepInfoTitle/m_Label_text2").GetComponent<UILabel>();
        this.m_GameObject_ItemRewardPos = this.transform.FindChild("m_GameObject_SweepList/m_GameObject_ItemRewardPos").gameObject;
        // The five slots are found by their full paths, not from the cached
        // m_GameObject_ItemRewardPos, so each line works on its own.
        this.m_GameObject_ItemPos1 = this.transform.FindChild("m_GameObject_SweepList/m_GameObject_ItemRewardPos/m_GameObject_ItemPos1").gameObject;
        this.m_GameObject_ItemPos2 = this.transform.FindChild("m_GameObject_SweepList/m_GameObject_ItemRewardPos/m_GameObject_ItemPos2").gameObject;
        this.m_GameObject_ItemPos3 = this.transform.FindChild("m_GameObject_SweepList/m_GameObject_ItemRewardPos/m_GameObject_ItemPos3").gameObject;
        this.m_GameObject_ItemPos4 = this.transform.FindChild("m_GameObject_SweepList/m_GameObject_ItemRewardPos/m_GameObject_ItemPos4").gameObject;
        this.m_GameObject_ItemPos5 = this.transform.FindChild("m_GameObject_SweepList/m_GameObject_ItemRewardPos/m_GameObject_ItemPos5").gameObject;
        this.m_Label_text3 = this.transform.FindChild("m_GameObject_SweepList/m_Label_text3").GetComponent<UILabel>();
    }
}
