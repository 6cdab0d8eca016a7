/*
 * Looks up the widgets of an info panel by their paths under the host object's transform and
 * stores them in public fields. The single method, InitView, fills the fields in one pass. It
 * covers a background, a point sprite and an info label, a player block with name, power, hero
 * position and info button, two leader groups with their buttons, a team name, a battle button,
 * four war-result objects plus a battling marker, an attention logo pair, an AI copy of the player
 * block and a points label. The fields are only meaningful after InitView has run.
 */
using UnityEngine;

public class UI_UnionPvPFinalInfoUI : UIScriptInfo {
    public UnityEngine.GameObject m_uipos;
    public UISprite m_Sprite_Bg;
    public UISprite m_Sprite_Point;
    public UILabel m_Label_Info0;

    public UnityEngine.GameObject m_GameObject_Common;
    public UILabel m_Label_PowerNum;
    public UILabel m_Label_PlayerName;
    public UnityEngine.GameObject m_GameObject_HeroPos;
    public UnityEngine.GameObject m_Button_Information;
    /// <summary>
    /// Two separate groups: the first holds only a delete button, and the second, under
    /// m_GameObject_SceondLeader, holds a dispatch button and a back-out button.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_FirstLeader;
    public UnityEngine.GameObject m_Button_DelTeam;
    public UnityEngine.GameObject m_GameObject_Fd;
    public UILabel m_Label_TeamName;

    public UnityEngine.GameObject m_Button_Battle;

    /// <summary>
    /// The four outcome objects share this parent, so hiding it hides all of them.
    /// m_GameObject_Battling is not one of its children.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_WarResult;
    public UnityEngine.GameObject m_GameObject_AttWin;
    public UnityEngine.GameObject m_GameObject_Attlost;
    public UnityEngine.GameObject m_GameObject_Deflost;
    public UnityEngine.GameObject m_GameObject_DefWin;
    public UnityEngine.GameObject m_GameObject_Battling;
    public UnityEngine.GameObject m_GameObject_SceondLeader;
    public UnityEngine.GameObject m_Button_DispatchTeam;
    public UnityEngine.GameObject m_Button_BackoutTeam;

    public UnityEngine.GameObject m_GameObject_InfoLogo;
    public UISprite m_Sprite_Attention;
    public UISprite m_Sprite_Noatt;

    /// <summary>
    /// Mirrors the name and power labels of m_GameObject_Common, with the _ai suffix on both the
    /// node names and the fields.
    /// </summary>
    public UnityEngine.GameObject m_GameObject_Common_ai;
    public UILabel m_Label_PowerNum_ai;
    public UILabel m_Label_PlayerName_ai;

    public UILabel m_Label_PointNum;

    

    
    /// <summary>
    /// Lookups work as in the edit screen. A missing path segment makes the chained call throw and
    /// leaves the later fields unset, while a missing component only yields null.
    /// </summary>
    public override void InitView()
    {
        // With no host object the method returns before any lookup, and all fields keep their
        // earlier values.
        if (this.gameObject == null)
            return;

        m_uipos = this.gameObject.transform.FindChild( "m_uipos" ).gameObject;
        m_Sprite_Bg = this.gameObject.transform.FindChild( "m_uipos/m_Sprite_Bg" ).GetComponent<UISprite>();
        m_Sprite_Point= this.gameObject.transform.FindChild( "m_uipos/m_Sprite_Point" ).GetComponent<UISprite>();
        m_Label_Info0= this.gameObject.transform.FindChild( "m_uipos/m_Label_Info0" ).GetComponent<UILabel>();




        m_GameObject_Common= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_Common" ).gameObject;
        m_Label_PowerNum = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_Common/m_Label_PowerNum" ).GetComponent<UILabel>();
        m_Label_PlayerName = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_Common/m_Label_PlayerName" ).GetComponent<UILabel>();
        m_GameObject_HeroPos = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_Common/m_GameObject_HeroPos" ).gameObject;
        m_Button_Information = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_Common/m_Button_Information" ).gameObject;


        m_GameObject_FirstLeader = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_FirstLeader" ).gameObject;
        m_Button_DelTeam= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_FirstLeader/m_Button_DelTeam" ).gameObject;


        m_GameObject_Fd = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_Fd" ).gameObject;
        m_Label_TeamName= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_Fd/m_Label_TeamName" ).GetComponent<UILabel>();


        m_Button_Battle= this.gameObject.transform.FindChild( "m_uipos/m_Button_Battle" ).gameObject; 

        // m_GameObject_DefWin is looked up after Deflost, but each path is independent, so the
        // order does not matter.
        m_GameObject_WarResult = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_WarResult" ).gameObject;
        m_GameObject_AttWin= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_WarResult/m_GameObject_AttWin" ).gameObject;
        m_GameObject_Attlost= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_WarResult/m_GameObject_Attlost" ).gameObject;
        m_GameObject_Deflost= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_WarResult/m_GameObject_Deflost" ).gameObject;

        m_GameObject_DefWin= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_WarResult/m_GameObject_DefWin" ).gameObject;

        // A direct child of m_uipos and a sibling of the war-result group, so hiding the results
        // does not hide this marker.
        m_GameObject_Battling= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_Battling" ).gameObject;

        m_GameObject_SceondLeader = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_SceondLeader" ).gameObject;
        m_Button_DispatchTeam= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_SceondLeader/m_Button_DispatchTeam" ).gameObject;
        m_Button_BackoutTeam = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_SceondLeader/m_Button_BackoutTeam" ).gameObject;


        m_GameObject_InfoLogo = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_InfoLogo" ).gameObject;
        m_Sprite_Attention= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_InfoLogo/m_Sprite_Attention" ).GetComponent<UISprite>();
        m_Sprite_Noatt= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_InfoLogo/m_Sprite_Noatt" ).GetComponent<UISprite>();


        m_GameObject_Common_ai= this.gameObject.transform.FindChild( "m_uipos/m_GameObject_Common_ai" ).gameObject;
        m_Label_PowerNum_ai = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_Common_ai/m_Label_PowerNum_ai" ).GetComponent<UILabel>();
        m_Label_PlayerName_ai = this.gameObject.transform.FindChild( "m_uipos/m_GameObject_Common_ai/m_Label_PlayerName_ai" ).GetComponent<UILabel>();


        // The last lookup. It reads a label directly under m_uipos, not inside any group.
        m_Label_PointNum = this.gameObject.transform.FindChild( "m_uipos/m_Label_PointNum" ).GetComponent<UILabel>();

        

    }	
    
}
