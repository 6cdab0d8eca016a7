/*
 * Collects the widgets for five map point variants into public fields: normal, challenge, blood,
 * baoxiang and hard, each under its own child root. Each variant's root is stored as a GameObject,
 * and its labels and sprites are found by path beneath it. The lookups run in one sequence. A node
 * missing from the hierarchy makes its chained call throw, which leaves every later field unset,
 * while a node lacking the requested component only yields null.
 */
using UnityEngine;

public class UI_MapPoint_AllUI : UIScriptInfo
{
    public UnityEngine.GameObject m_UI_MapPoint_normal;
    public UILabel m_Label_StarNum_normal;
    public UILabel m_Label_EctypeUnlockLvl_normal;
    public UILabel m_Label_EctypeName_normal;
    public UnityEngine.GameObject m_UI_MapPoint_challenge;
    public UISprite m_Sprite_challenge_clear;
    public UILabel m_Label_EctypeNameNum;
    public UISprite m_Sprite_challenge_title;
    public UnityEngine.GameObject m_UI_MapPoint_blood;
    public UILabel m_Label_EctypeName_blood;
    public UnityEngine.GameObject m_UI_MapPoint_baoxiang;
    public UnityEngine.GameObject m_UI_MapPoint_hard;
    public UILabel m_Label_StarNum_hard;
    public UILabel m_Label_EctypeName_hard;
    public UILabel m_Label_EctypeUnlockLvl_hard;

    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        this.m_UI_MapPoint_normal = this.gameObject.transform.FindChild("m_UI_MapPoint_normal").gameObject;
        // The star count label sits one level deeper than the other normal labels, under an
        // unbound star_normal node. The hard variant repeats this layout with star_hard.
        this.m_Label_StarNum_normal = this.gameObject.transform.FindChild("m_UI_MapPoint_normal/star_normal/m_Label_StarNum_normal").GetComponent<UILabel>();
        this.m_Label_EctypeUnlockLvl_normal = this.gameObject.transform.FindChild("m_UI_MapPoint_normal/m_Label_EctypeUnlockLvl_normal").GetComponent<UILabel>();
        this.m_Label_EctypeName_normal = this.gameObject.transform.FindChild("m_UI_MapPoint_normal/m_Label_EctypeName_normal").GetComponent<UILabel>();
        this.m_UI_MapPoint_challenge = this.gameObject.transform.FindChild("m_UI_MapPoint_challenge").gameObject;
        // The challenge variant has no star or unlock level label. It binds a clear sprite, a
        // name-and-number label and a title sprite instead.
        this.m_Sprite_challenge_clear = this.gameObject.transform.FindChild("m_UI_MapPoint_challenge/m_Sprite_challenge_clear").GetComponent<UISprite>();
        this.m_Label_EctypeNameNum = this.gameObject.transform.FindChild("m_UI_MapPoint_challenge/m_Label_EctypeNameNum").GetComponent<UILabel>();
        this.m_Sprite_challenge_title = this.gameObject.transform.FindChild("m_UI_MapPoint_challenge/m_Sprite_challenge_title").GetComponent<UISprite>();
        this.m_UI_MapPoint_blood = this.gameObject.transform.FindChild("m_UI_MapPoint_blood").gameObject;
        this.m_Label_EctypeName_blood = this.gameObject.transform.FindChild("m_UI_MapPoint_blood/m_Label_EctypeName_blood").GetComponent<UILabel>();
        // The baoxiang variant binds only its root, so no labels or sprites under it are captured.
        this.m_UI_MapPoint_baoxiang = this.gameObject.transform.FindChild("m_UI_MapPoint_baoxiang").gameObject;
        this.m_UI_MapPoint_hard = this.gameObject.transform.FindChild("m_UI_MapPoint_hard").gameObject;
        // The hard labels are bound in the order star, name, unlock level, unlike the normal
        // variant's star, unlock level, name. The order only decides which lookup fails first when
        // a node is missing.
        this.m_Label_StarNum_hard = this.gameObject.transform.FindChild("m_UI_MapPoint_hard/star_hard/m_Label_StarNum_hard").GetComponent<UILabel>();
        this.m_Label_EctypeName_hard = this.gameObject.transform.FindChild("m_UI_MapPoint_hard/m_Label_EctypeName_hard").GetComponent<UILabel>();
        this.m_Label_EctypeUnlockLvl_hard = this.gameObject.transform.FindChild("m_UI_MapPoint_hard/m_Label_EctypeUnlockLvl_hard").GetComponent<UILabel>();
    }
}
