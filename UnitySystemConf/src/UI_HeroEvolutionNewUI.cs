/// <summary>
/// Looks up the widgets of a screen by hierarchy path under this object's transform and stores them
/// in public fields, all inside InitView. Every path starts at the root "m_UI_Pos" and is written
/// out in full. The fields follow the hierarchy's subtrees: a title and top markers, a row of ten
/// numbered buttons with their labels and sprites, an item icon area, two cost panels, a title
/// block with paired stat labels, and a lower panel with two buttons and a box. The class has no
/// logic besides these lookups, and the fields are only assigned once InitView has run.
/// </summary>
public class UI_HeroEvolutionNewUI:UIScriptInfo{
/// <summary>
/// Root container for the screen. Every other path in InitView begins with "m_UI_Pos/", so all the
/// other fields are its descendants and none is looked up outside it.
/// </summary>
public UnityEngine.GameObject m_UI_Pos;
public UILabel m_Label_Title;
/// <summary>
/// The ReachTop node and its two anchors are stored separately. The anchors are children of this
/// node, so changing this node's active state also affects what is under the anchors.
/// </summary>
public UnityEngine.GameObject m_GameObject_ReachTop;
public UnityEngine.GameObject m_Anchor_LeftCenter_ReachTop;
public UnityEngine.GameObject m_Anchor_RightCenter_ReachTop;
public UnityEngine.GameObject m_ButtonAll;
public UnityEngine.GameObject m_Anchor_LeftCenter_QualityIcon;
/// <summary>
/// The numbered groups 1 to 10 share one layout: a button node, a background sprite, a label, and a
/// Light sprite nested under that label. Buttons 1 to 7 also have Line, up and lock sprites.
/// Buttons 8 and 9 have up and lock but no Line. Button 10 has none of the three and adds
/// m_Label_QualityLVTextIcon10. Any code that walks these by index must handle those gaps.
/// </summary>
public UnityEngine.GameObject m_Button1;
public UISprite m_Background_icon1;
public UILabel m_Label_textpro1;
public UISprite m_Sprite_Light1;
public UISprite m_Sprite_Line1;
public UISprite m_Sprite_up1;
public UISprite m_Sprite_lock1;
public UnityEngine.GameObject m_Button2;
public UISprite m_Background_icon2;
public UILabel m_Label_textpro2;
public UISprite m_Sprite_Light2;
public UISprite m_Sprite_Line2;
public UISprite m_Sprite_up2;
public UISprite m_Sprite_lock2;
public UnityEngine.GameObject m_Button3;
public UISprite m_Background_icon3;
public UILabel m_Label_textpro3;
public UISprite m_Sprite_Light3;
public UISprite m_Sprite_Line3;
public UISprite m_Sprite_up3;
public UISprite m_Sprite_lock3;
public UnityEngine.GameObject m_Button4;
public UISprite m_Background_icon4;
public UILabel m_Label_textpro4;
public UISprite m_Sprite_Light4;
public UISprite m_Sprite_Line4;
public UISprite m_Sprite_up4;
public UISprite m_Sprite_lock4;
public UnityEngine.GameObject m_Button5;
public UISprite m_Background_icon5;
public UILabel m_Label_textpro5;
public UISprite m_Sprite_Light5;
public UISprite m_Sprite_Line5;
public UISprite m_Sprite_up5;
public UISprite m_Sprite_lock5;
public UnityEngine.GameObject m_Button6;
public UISprite m_Background_icon6;
public UILabel m_Label_textpro6;
public UISprite m_Sprite_Light6;
public UISprite m_Sprite_Line6;
public UISprite m_Sprite_up6;
public UISprite m_Sprite_lock6;
public UnityEngine.GameObject m_Button7;
public UISprite m_Background_icon7;
public UILabel m_Label_textpro7;
public UISprite m_Sprite_Light7;
public UISprite m_Sprite_Line7;
public UISprite m_Sprite_up7;
public UISprite m_Sprite_lock7;
/// <summary>
/// From here on there is no m_Sprite_Line8 or m_Sprite_Line9 field, so the Line sprites run from 1
/// to 7 only.
/// </summary>
public UnityEngine.GameObject m_Button8;
public UISprite m_Background_icon8;
public UILabel m_Label_textpro8;
public UISprite m_Sprite_Light8;
public UISprite m_Sprite_up8;
public UISprite m_Sprite_lock8;
public UnityEngine.GameObject m_Button9;
public UISprite m_Background_icon9;
public UILabel m_Label_textpro9;
public UISprite m_Sprite_Light9;
public UISprite m_Sprite_up9;
public UISprite m_Sprite_lock9;
/// <summary>
/// Button 10 is the last group and the only one with a label under its background sprite, not
/// beside it.
/// </summary>
public UnityEngine.GameObject m_Button10;
public UISprite m_Background_icon10;
public UILabel m_Label_QualityLVTextIcon10;
public UILabel m_Label_textpro10;
public UISprite m_Sprite_Light10;
/// <summary>
/// The point sprite, its text label, linelight and BigPointLight sit under the same anchor as the
/// ten buttons. They are siblings of the buttons, not children of any one of them.
/// </summary>
public UISprite m_Sprite_QualityLVPoint;
public UILabel m_Label_QualityLVText;
public UISprite m_Sprite_linelight;
public UnityEngine.GameObject m_GameObject_BigPointLight;
public UISprite m_Sprite_BigPointLight;
/// <summary>
/// Item icon block. The not-enough marker, count label and both buttons hang under an anchor
/// beneath this sprite, so hiding the sprite's object hides them too.
/// </summary>
public UISprite m_Sprite_ItemIcon;
public UnityEngine.GameObject m_GameObject_ItemNotEnough;
public UILabel m_Label_num;
public UnityEngine.GameObject m_Button_ItemIcon;
public UnityEngine.GameObject m_Button_HCom;
public UILabel m_Label_HCom;
public UILabel m_Label_SeeInfo;
/// <summary>
/// m_Label_next is the parent of the gold sprite, item sprite and NewItem group, so those move and
/// hide with this label.
/// </summary>
public UILabel m_Label_next;
public UISprite m_Sprite_gold;
public UISprite m_Sprite_item;
public UnityEngine.GameObject m_GameObject_NewItem;
public UISprite m_Sprite_NewItem;
public UILabel m_Label_needNewItemNum;
/// <summary>
/// The ShowCurInfo and ShowBigCurInfo panels mirror each other, each with a gold label, an item
/// label and a button. Code that switches between them must keep the two sets of fields apart,
/// since the names differ only by "Big".
/// </summary>
public UnityEngine.GameObject m_ShowCurInfo;
public UnityEngine.GameObject m_Anchor_LeftCenter_ShowCurInfo;
public UILabel m_Label_needGold;
public UILabel m_Label_needItem;
public UnityEngine.GameObject m_Button_up;
public UnityEngine.GameObject m_ShowBigCurInfo;
public UnityEngine.GameObject m_Anchor_LeftCenter_ShowBigCurInfo;
public UILabel m_Label_BigneedGold;
public UILabel m_Label_BigneedItem;
public UnityEngine.GameObject m_Button_Bigup;
/// <summary>
/// Title block: the hero icon position, the Lord sprite with its text label, name, level and
/// ability labels, plus the stat grid beneath GameObject_bgt.
/// </summary>
public UnityEngine.GameObject m_GameObject_Title;
public UnityEngine.GameObject m_Anchor_RightCenter_Title;
public UnityEngine.GameObject m_HeroIconPos;
public UISprite m_Sprite_Lord;
public UILabel m_Label_QualityLVTextLord;
public UILabel m_Label_HeroName;
public UILabel m_Label_lv;
public UILabel m_Label_levelNum;
public UILabel m_Label_AbilityNum;
public UILabel m_Label_Ability;
public UnityEngine.GameObject m_Anchor_RightCenter_bgt;
/// <summary>
/// Stat labels come in pairs of a name label and a number label. The pairs are hp/hpnum, at/atnum,
/// df/dfnum, at1/at1num, and then atN/atnumN for N from 2 to 6.
/// </summary>
public UILabel m_Label_hp;
public UILabel m_Label_hpnum;
public UILabel m_Label_at;
public UILabel m_Label_atnum;
public UILabel m_Label_df;
public UILabel m_Label_dfnum;
/// <summary>
/// The number label for at1 is m_Label_at1num, while the later ones put the digit last
/// (m_Label_atnum2 to m_Label_atnum6). A search by one naming pattern will miss the other.
/// </summary>
public UILabel m_Label_at1;
public UILabel m_Label_at1num;
public UILabel m_Label_at2;
public UILabel m_Label_atnum2;
public UILabel m_Label_at3;
public UILabel m_Label_atnum3;
public UILabel m_Label_at4;
public UILabel m_Label_atnum4;
public UILabel m_Label_atnum5;
public UILabel m_Label_at5;
public UILabel m_Label_at6;
public UILabel m_Label_atnum6;
/// <summary>
/// Despite the ShowBigCurInfo and ShowCurInfo suffixes, these two anchors are children of
/// m_GameObject_Title, not of m_ShowBigCurInfo or m_ShowCurInfo. Toggling those panels does not
/// toggle these labels.
/// </summary>
public UnityEngine.GameObject m_Anchor_RightCenter_ShowBigCurInfo;
public UILabel m_Label_BigAdd;
public UnityEngine.GameObject m_Anchor_RightCenter_ShowCurInfo;
public UILabel m_Label_addPro;
/// <summary>
/// Lower panel with two buttons, each with its own label, a group of two labels and two sprites,
/// and a Box holding BagPos.
/// </summary>
public UnityEngine.GameObject m_GameObject_Hcom;
public UnityEngine.GameObject m_Button_HconBtn1;
public UILabel m_Label_HconBtn1;
public UnityEngine.GameObject m_Button_HconBtn5;
public UILabel m_Label_HconBtn5;
public UnityEngine.GameObject m_GameObject_HcomStuff;
public UILabel m_Label_nextHS;
public UILabel m_Label_nextHS1;
public UISprite m_Sprite_goldHS;
public UISprite m_Sprite_itemHS;
public UnityEngine.GameObject m_GameObject_Box;
public UnityEngine.GameObject m_GameObject_BagPos;
/// <summary>
/// Fills every field by calling FindChild with a path relative to this object's transform. For
/// GameObject fields it takes the node's gameObject, and for UILabel or UISprite fields it calls
/// GetComponent on the node. A missing node makes FindChild return null, so the following
/// .gameObject or .GetComponent throws a NullReferenceException and stops the method at that line.
/// A node that exists but lacks the component only leaves that one field null. Each lookup starts
/// again from the root and does not reuse a parent already found.
/// </summary>
public override void InitView(){
// With no GameObject to search under, the method returns before any lookup, so every field keeps
// whatever value it had before the call.
if(gameObject==null){return;}
// The lookups run top to bottom and do not depend on each other. Their order matters only when one
// throws, because every assignment after it is skipped. For example, if "m_UI_Pos/m_Label_next"
// were renamed, the lookup for m_Label_next throws, and m_Sprite_gold through m_GameObject_BagPos
// stay unset while the earlier fields keep their new values.
m_UI_Pos=gameObject.transform.FindChild("m_UI_Pos").gameObject;
m_Label_Title=gameObject.transform.FindChild("m_UI_Pos/m_Label_Title").GetComponent<UILabel>();
m_GameObject_ReachTop=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_ReachTop").gameObject;
m_Anchor_LeftCenter_ReachTop=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_ReachTop/m_Anchor_LeftCenter_ReachTop").gameObject;
m_Anchor_RightCenter_ReachTop=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_ReachTop/m_Anchor_RightCenter_ReachTop").gameObject;
m_ButtonAll=gameObject.transform.FindChild("m_UI_Pos/m_ButtonAll").gameObject;
// "QualityIcon" is a path segment with no field of its own. Renaming it means editing this path
// and all 68 button-row paths below that pass through it.
m_Anchor_LeftCenter_QualityIcon=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon").gameObject;
// Each numbered group is fetched with its full path repeated. The button node is stored as a
// GameObject, and its children are fetched as components.
m_Button1=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button1").gameObject;
m_Background_icon1=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button1/m_Background_icon1").GetComponent<UISprite>();
m_Label_textpro1=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button1/m_Label_textpro1").GetComponent<UILabel>();
// The Light sprite is looked up under the textpro label, not under the button. Moving it in the
// hierarchy to sit beside the label would need this path changed to match.
m_Sprite_Light1=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button1/m_Label_textpro1/m_Sprite_Light1").GetComponent<UISprite>();
m_Sprite_Line1=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button1/m_Sprite_Line1").GetComponent<UISprite>();
m_Sprite_up1=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button1/m_Sprite_up1").GetComponent<UISprite>();
m_Sprite_lock1=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button1/m_Sprite_lock1").GetComponent<UISprite>();
m_Button2=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button2").gameObject;
m_Background_icon2=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button2/m_Background_icon2").GetComponent<UISprite>();
m_Label_textpro2=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button2/m_Label_textpro2").GetComponent<UILabel>();
m_Sprite_Light2=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button2/m_Label_textpro2/m_Sprite_Light2").GetComponent<UISprite>();
m_Sprite_Line2=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button2/m_Sprite_Line2").GetComponent<UISprite>();
m_Sprite_up2=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button2/m_Sprite_up2").GetComponent<UISprite>();
m_Sprite_lock2=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button2/m_Sprite_lock2").GetComponent<UISprite>();
m_Button3=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button3").gameObject;
m_Background_icon3=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button3/m_Background_icon3").GetComponent<UISprite>();
m_Label_textpro3=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button3/m_Label_textpro3").GetComponent<UILabel>();
m_Sprite_Light3=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button3/m_Label_textpro3/m_Sprite_Light3").GetComponent<UISprite>();
m_Sprite_Line3=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button3/m_Sprite_Line3").GetComponent<UISprite>();
m_Sprite_up3=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button3/m_Sprite_up3").GetComponent<UISprite>();
m_Sprite_lock3=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button3/m_Sprite_lock3").GetComponent<UISprite>();
m_Button4=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button4").gameObject;
m_Background_icon4=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button4/m_Background_icon4").GetComponent<UISprite>();
m_Label_textpro4=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button4/m_Label_textpro4").GetComponent<UILabel>();
m_Sprite_Light4=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button4/m_Label_textpro4/m_Sprite_Light4").GetComponent<UISprite>();
m_Sprite_Line4=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button4/m_Sprite_Line4").GetComponent<UISprite>();
m_Sprite_up4=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button4/m_Sprite_up4").GetComponent<UISprite>();
m_Sprite_lock4=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button4/m_Sprite_lock4").GetComponent<UISprite>();
m_Button5=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button5").gameObject;
m_Background_icon5=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button5/m_Background_icon5").GetComponent<UISprite>();
m_Label_textpro5=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button5/m_Label_textpro5").GetComponent<UILabel>();
m_Sprite_Light5=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button5/m_Label_textpro5/m_Sprite_Light5").GetComponent<UISprite>();
m_Sprite_Line5=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button5/m_Sprite_Line5").GetComponent<UISprite>();
m_Sprite_up5=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button5/m_Sprite_up5").GetComponent<UISprite>();
m_Sprite_lock5=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button5/m_Sprite_lock5").GetComponent<UISprite>();
m_Button6=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button6").gameObject;
m_Background_icon6=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button6/m_Background_icon6").GetComponent<UISprite>();
m_Label_textpro6=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button6/m_Label_textpro6").GetComponent<UILabel>();
m_Sprite_Light6=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button6/m_Label_textpro6/m_Sprite_Light6").GetComponent<UISprite>();
m_Sprite_Line6=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button6/m_Sprite_Line6").GetComponent<UISprite>();
m_Sprite_up6=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button6/m_Sprite_up6").GetComponent<UISprite>();
m_Sprite_lock6=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button6/m_Sprite_lock6").GetComponent<UISprite>();
m_Button7=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button7").gameObject;
m_Background_icon7=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button7/m_Background_icon7").GetComponent<UISprite>();
m_Label_textpro7=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button7/m_Label_textpro7").GetComponent<UILabel>();
m_Sprite_Light7=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button7/m_Label_textpro7/m_Sprite_Light7").GetComponent<UISprite>();
m_Sprite_Line7=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button7/m_Sprite_Line7").GetComponent<UISprite>();
m_Sprite_up7=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button7/m_Sprite_up7").GetComponent<UISprite>();
m_Sprite_lock7=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button7/m_Sprite_lock7").GetComponent<UISprite>();
// The button 8 group has five lookups because there is no Line child. The button 9 group that
// follows has the same shape.
m_Button8=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button8").gameObject;
m_Background_icon8=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button8/m_Background_icon8").GetComponent<UISprite>();
m_Label_textpro8=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button8/m_Label_textpro8").GetComponent<UILabel>();
m_Sprite_Light8=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button8/m_Label_textpro8/m_Sprite_Light8").GetComponent<UISprite>();
m_Sprite_up8=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button8/m_Sprite_up8").GetComponent<UISprite>();
m_Sprite_lock8=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button8/m_Sprite_lock8").GetComponent<UISprite>();
m_Button9=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button9").gameObject;
m_Background_icon9=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button9/m_Background_icon9").GetComponent<UISprite>();
m_Label_textpro9=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button9/m_Label_textpro9").GetComponent<UILabel>();
m_Sprite_Light9=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button9/m_Label_textpro9/m_Sprite_Light9").GetComponent<UISprite>();
m_Sprite_up9=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button9/m_Sprite_up9").GetComponent<UISprite>();
m_Sprite_lock9=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button9/m_Sprite_lock9").GetComponent<UISprite>();
// Button 10 breaks the pattern again: it has background, a nested label, textpro and Light, and no
// up, lock or Line sprite.
m_Button10=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button10").gameObject;
m_Background_icon10=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button10/m_Background_icon10").GetComponent<UISprite>();
// This label is the only numbered-row widget nested under a background sprite. Its path therefore
// includes m_Background_icon10.
m_Label_QualityLVTextIcon10=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button10/m_Background_icon10/m_Label_QualityLVTextIcon10").GetComponent<UILabel>();
m_Label_textpro10=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button10/m_Label_textpro10").GetComponent<UILabel>();
m_Sprite_Light10=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Button10/m_Label_textpro10/m_Sprite_Light10").GetComponent<UISprite>();
// These lookups fetch the anchor-level siblings of the buttons. The point sprite is fetched before
// its child label, though either order gives the same result.
m_Sprite_QualityLVPoint=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Sprite_QualityLVPoint").GetComponent<UISprite>();
m_Label_QualityLVText=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_Sprite_QualityLVPoint/m_Label_QualityLVText").GetComponent<UILabel>();
// "GameObject_linelight" is an intermediate node that is not stored. Only the sprite under it
// becomes a field.
m_Sprite_linelight=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/GameObject_linelight/m_Sprite_linelight").GetComponent<UISprite>();
m_GameObject_BigPointLight=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_GameObject_BigPointLight").gameObject;
m_Sprite_BigPointLight=gameObject.transform.FindChild("m_UI_Pos/QualityIcon/m_Anchor_LeftCenter_QualityIcon/m_GameObject_BigPointLight/m_Sprite_BigPointLight").GetComponent<UISprite>();
// The item icon sprite is fetched directly under m_UI_Pos, outside the QualityIcon subtree.
m_Sprite_ItemIcon=gameObject.transform.FindChild("m_UI_Pos/m_Sprite_ItemIcon").GetComponent<UISprite>();
// "Anchor_LeftTop_ItemIcon" is another unstored intermediate node. The marker, count label and
// both buttons all share it as parent.
m_GameObject_ItemNotEnough=gameObject.transform.FindChild("m_UI_Pos/m_Sprite_ItemIcon/Anchor_LeftTop_ItemIcon/m_GameObject_ItemNotEnough").gameObject;
m_Label_num=gameObject.transform.FindChild("m_UI_Pos/m_Sprite_ItemIcon/Anchor_LeftTop_ItemIcon/m_Label_num").GetComponent<UILabel>();
m_Button_ItemIcon=gameObject.transform.FindChild("m_UI_Pos/m_Sprite_ItemIcon/Anchor_LeftTop_ItemIcon/m_Button_ItemIcon").gameObject;
m_Button_HCom=gameObject.transform.FindChild("m_UI_Pos/m_Sprite_ItemIcon/Anchor_LeftTop_ItemIcon/m_Button_HCom").gameObject;
// Both m_Label_HCom and m_Label_SeeInfo are children of m_Button_HCom, so the two labels share
// that button's active state.
m_Label_HCom=gameObject.transform.FindChild("m_UI_Pos/m_Sprite_ItemIcon/Anchor_LeftTop_ItemIcon/m_Button_HCom/m_Label_HCom").GetComponent<UILabel>();
m_Label_SeeInfo=gameObject.transform.FindChild("m_UI_Pos/m_Sprite_ItemIcon/Anchor_LeftTop_ItemIcon/m_Button_HCom/m_Label_SeeInfo").GetComponent<UILabel>();
m_Label_next=gameObject.transform.FindChild("m_UI_Pos/m_Label_next").GetComponent<UILabel>();
// The gold and item sprites and the NewItem group are all children of m_Label_next. Their paths go
// through that label.
m_Sprite_gold=gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_Sprite_gold").GetComponent<UISprite>();
m_Sprite_item=gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_Sprite_item").GetComponent<UISprite>();
m_GameObject_NewItem=gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_GameObject_NewItem").gameObject;
m_Sprite_NewItem=gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_GameObject_NewItem/m_Sprite_NewItem").GetComponent<UISprite>();
m_Label_needNewItemNum=gameObject.transform.FindChild("m_UI_Pos/m_Label_next/m_GameObject_NewItem/m_Label_needNewItemNum").GetComponent<UILabel>();
// The ShowCurInfo panel: the panel, its anchor, then the gold label, item label and button under
// the anchor.
m_ShowCurInfo=gameObject.transform.FindChild("m_UI_Pos/m_ShowCurInfo").gameObject;
m_Anchor_LeftCenter_ShowCurInfo=gameObject.transform.FindChild("m_UI_Pos/m_ShowCurInfo/m_Anchor_LeftCenter_ShowCurInfo").gameObject;
m_Label_needGold=gameObject.transform.FindChild("m_UI_Pos/m_ShowCurInfo/m_Anchor_LeftCenter_ShowCurInfo/m_Label_needGold").GetComponent<UILabel>();
m_Label_needItem=gameObject.transform.FindChild("m_UI_Pos/m_ShowCurInfo/m_Anchor_LeftCenter_ShowCurInfo/m_Label_needItem").GetComponent<UILabel>();
m_Button_up=gameObject.transform.FindChild("m_UI_Pos/m_ShowCurInfo/m_Anchor_LeftCenter_ShowCurInfo/m_Button_up").gameObject;
// The ShowBigCurInfo panel follows the same four-step layout as the one above, with its own
// separate nodes.
m_ShowBigCurInfo=gameObject.transform.FindChild("m_UI_Pos/m_ShowBigCurInfo").gameObject;
m_Anchor_LeftCenter_ShowBigCurInfo=gameObject.transform.FindChild("m_UI_Pos/m_ShowBigCurInfo/m_Anchor_LeftCenter_ShowBigCurInfo").gameObject;
m_Label_BigneedGold=gameObject.transform.FindChild("m_UI_Pos/m_ShowBigCurInfo/m_Anchor_LeftCenter_ShowBigCurInfo/m_Label_BigneedGold").GetComponent<UILabel>();
m_Label_BigneedItem=gameObject.transform.FindChild("m_UI_Pos/m_ShowBigCurInfo/m_Anchor_LeftCenter_ShowBigCurInfo/m_Label_BigneedItem").GetComponent<UILabel>();
m_Button_Bigup=gameObject.transform.FindChild("m_UI_Pos/m_ShowBigCurInfo/m_Anchor_LeftCenter_ShowBigCurInfo/m_Button_Bigup").gameObject;
// The title subtree: the container, its right anchor, and the icon position, Lord sprite and text
// labels under that anchor.
m_GameObject_Title=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title").gameObject;
m_Anchor_RightCenter_Title=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title").gameObject;
m_HeroIconPos=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title/m_HeroIconPos").gameObject;
m_Sprite_Lord=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title/m_Sprite_Lord").GetComponent<UISprite>();
// The Lord text label is nested under m_Sprite_Lord, so its path includes the sprite's node name.
m_Label_QualityLVTextLord=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title/m_Sprite_Lord/m_Label_QualityLVTextLord").GetComponent<UILabel>();
m_Label_HeroName=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title/m_Label_HeroName").GetComponent<UILabel>();
m_Label_lv=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title/m_Label_lv").GetComponent<UILabel>();
m_Label_levelNum=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title/m_Label_levelNum").GetComponent<UILabel>();
m_Label_AbilityNum=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title/m_Label_AbilityNum").GetComponent<UILabel>();
m_Label_Ability=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_Title/m_Label_Ability").GetComponent<UILabel>();
// "GameObject_bgt" is not stored. All fourteen stat labels below are looked up through it and
// through m_Anchor_RightCenter_bgt.
m_Anchor_RightCenter_bgt=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt").gameObject;
m_Label_hp=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_hp").GetComponent<UILabel>();
m_Label_hpnum=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_hpnum").GetComponent<UILabel>();
m_Label_at=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_at").GetComponent<UILabel>();
m_Label_atnum=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_atnum").GetComponent<UILabel>();
m_Label_df=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_df").GetComponent<UILabel>();
m_Label_dfnum=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_dfnum").GetComponent<UILabel>();
m_Label_at1=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_at1").GetComponent<UILabel>();
m_Label_at1num=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_at1num").GetComponent<UILabel>();
m_Label_at2=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_at2").GetComponent<UILabel>();
m_Label_atnum2=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_atnum2").GetComponent<UILabel>();
m_Label_at3=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_at3").GetComponent<UILabel>();
m_Label_atnum3=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_atnum3").GetComponent<UILabel>();
m_Label_at4=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_at4").GetComponent<UILabel>();
m_Label_atnum4=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_atnum4").GetComponent<UILabel>();
// m_Label_atnum5 is fetched before m_Label_at5, unlike the other pairs. Because the lookups are
// independent, this does not change what either field receives.
m_Label_atnum5=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_atnum5").GetComponent<UILabel>();
m_Label_at5=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_at5").GetComponent<UILabel>();
m_Label_at6=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_at6").GetComponent<UILabel>();
m_Label_atnum6=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/GameObject_bgt/m_Anchor_RightCenter_bgt/m_Label_atnum6").GetComponent<UILabel>();
// These two anchors and their labels are fetched from under m_GameObject_Title, which matches
// where their fields are declared relative to the title block.
m_Anchor_RightCenter_ShowBigCurInfo=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_ShowBigCurInfo").gameObject;
m_Label_BigAdd=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_ShowBigCurInfo/m_Label_BigAdd").GetComponent<UILabel>();
m_Anchor_RightCenter_ShowCurInfo=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_ShowCurInfo").gameObject;
m_Label_addPro=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Title/m_Anchor_RightCenter_ShowCurInfo/m_Label_addPro").GetComponent<UILabel>();
// The lower panel: two buttons, each with a child label, then the group of two labels and two
// sprites.
m_GameObject_Hcom=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom").gameObject;
m_Button_HconBtn1=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_Button_HconBtn1").gameObject;
m_Label_HconBtn1=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_Button_HconBtn1/m_Label_HconBtn1").GetComponent<UILabel>();
m_Button_HconBtn5=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_Button_HconBtn5").gameObject;
m_Label_HconBtn5=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_Button_HconBtn5/m_Label_HconBtn5").GetComponent<UILabel>();
m_GameObject_HcomStuff=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_GameObject_HcomStuff").gameObject;
m_Label_nextHS=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_GameObject_HcomStuff/m_Label_nextHS").GetComponent<UILabel>();
m_Label_nextHS1=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_GameObject_HcomStuff/m_Label_nextHS1").GetComponent<UILabel>();
m_Sprite_goldHS=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_GameObject_HcomStuff/m_Sprite_goldHS").GetComponent<UISprite>();
m_Sprite_itemHS=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_GameObject_HcomStuff/m_Sprite_itemHS").GetComponent<UISprite>();
// m_GameObject_BagPos is found through m_GameObject_Box, the last lookup in the method. An
// exception on any earlier line leaves both of these unset.
m_GameObject_Box=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_GameObject_Box").gameObject;
m_GameObject_BagPos=gameObject.transform.FindChild("m_UI_Pos/m_GameObject_Hcom/m_GameObject_Box/m_GameObject_BagPos").gameObject;
}
}
