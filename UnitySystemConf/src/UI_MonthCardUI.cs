/*
 * Binds the month card prefab's child nodes to public fields, looking each one up by a fixed path
 * from the root, and then prepares the card template for cloning. InitView runs the lookups first,
 * then InitArray, then InitCloneObj, and each step reads fields set by the step before.
 * InitCloneObj adds the nested per-card component to the template and binds it to the template's
 * own children before hiding the template. The nested class repeats the same lookups with paths
 * that start at a card root, so the outer class and each card clone reach the same node names by
 * different routes.
 */
using UnityEngine;
using Game;

/// <summary>
/// UI脚本管理类。
/// 自动生成“不要手动修改”。
/// </summary>
public class UI_MonthCardUI : UIScriptInfo
{
    /// <summary>
    /// This is the dialog's content root. Every other path in InitView starts with its name.
    /// </summary>
    public GameObject m_uipos;
    public UISprite m_Sprite_bgblack;
    public GameObject m_Button_Close;
    /// <summary>
    /// The fields from here through m_GameObject_GetDone point at the template's own children, not
    /// at any clone, so writing to them changes the template and any clone made afterwards.
    /// </summary>
    public GameObject m_GameObject_CardInfoxx;
    public GameObject m_CardInfoPos;
    public UISprite m_Sprite_CardTypeBG;
    public UISprite m_Sprite_BGPic;
    public UILabel m_Label_name;
    public UISprite m_Sprite_CardBgwen2;
    public GameObject m_Button_Buy;
    public UILabel m_Label_CardMoney;
    public UILabel m_Label_moneynums;
    public UILabel m_Label_BuyEffPos;
    public GameObject m_GameObject_AllReadyHave;
    public UILabel m_Label_LeftTime;
    public GameObject m_GameObject_FirstRewardPos;
    public GameObject m_GameObject_DaliyRewardPos;
    public GameObject m_Button_GetReward;
    public GameObject m_GameObject_GetDone;
    public GameObject m_GameObject_CardInfoPos;

    public UI_MonthCardUI() : 
            base()
    {
    }

    /// <summary>
    /// 初始化控件，自动生成“不要手动修改”。
    /// </summary>
    public override void InitView()
    {
        // On this early return, every field keeps its default and neither InitArray nor
        // InitCloneObj runs.
        if (this.gameObject == null)
        {
            return;
        }
        
        // FindChild returns null when a path does not exist, and the following .gameObject or
        // GetComponent call then throws, so each path must match the prefab hierarchy exactly.
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Sprite_bgblack = this.gameObject.transform.FindChild("m_uipos/GameObject_bg/m_Sprite_bgblack").GetComponent<UISprite>();
        m_Button_Close = this.gameObject.transform.FindChild("m_uipos/m_Button_Close").gameObject;
        // This node is the card template. The dialog clones it once per offer, and InitCloneObj
        // hides it.
        m_GameObject_CardInfoxx = this.gameObject.transform.FindChild("m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx").gameObject;
        m_CardInfoPos = this.gameObject.transform.FindChild("m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos").gameObject;
        m_Sprite_CardTypeBG = this.gameObject.transform.FindChild("m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Sprite_CardTypeBG").GetComponent<UISprite>();
        m_Sprite_BGPic = this.gameObject.transform.FindChild("m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Sprite_BGPic").GetComponent<UISprite>();
        m_Label_name = this.gameObject.transform.FindChild("m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Label_name").GetComponent<UILabel>();
        // The sprite sits under GameObject_Bg, a node that has no field of its own.
        m_Sprite_CardBgwen2 = this.gameObject.transform.FindChild("m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/GameObject_Bg/m_Sprite_CardBgwen2").GetComponent<UISprite>();
        // The three labels below are children of the Buy button, so hiding the button also hides
        // the price and the effect anchor.
        m_Button_Buy = this.gameObject.transform.FindChild("m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Button_Buy").gameObject;
        m_Label_CardMoney = this.gameObject.transform.FindChild("m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Button_Buy/m_Label_CardMoney").GetComponent<UILabel>();
        m_Label_moneynums = this.gameObject.transform.FindChild("m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Button_Buy/m_Label_moneynums").GetComponent<UILabel>();
        m_Label_BuyEffPos = this.gameObject.transform.FindChild("m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Button_Buy/m_Label_BuyEffPos").GetComponent<UILabel>();
        // m_Label_LeftTime is a child of this block, so it is hidden whenever the block is hidden.
        m_GameObject_AllReadyHave = this.gameObject.transform.FindChild("m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_GameObject_AllReadyHave").gameObject;
        m_Label_LeftTime = this.gameObject.transform.FindChild("m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_GameObject_AllReadyHave/m_Label_LeftTime").GetComponent<UILabel>();
        // Both reward anchors share the GameObject_RewardGroup parent, which has no field.
        m_GameObject_FirstRewardPos = this.gameObject.transform.FindChild("m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/GameObject_RewardGroup/m_GameObject_FirstRewardPos").gameObject;
        m_GameObject_DaliyRewardPos = this.gameObject.transform.FindChild("m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/GameObject_RewardGroup/m_GameObject_DaliyRewardPos").gameObject;
        m_Button_GetReward = this.gameObject.transform.FindChild("m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_Button_GetReward").gameObject;
        m_GameObject_GetDone = this.gameObject.transform.FindChild("m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx/m_CardInfoPos/m_GameObject_GetDone").gameObject;
        // This is the container that the dialog places card clones under. It is separate from the
        // template's own parent.
        m_GameObject_CardInfoPos = this.gameObject.transform.FindChild("m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoPos").gameObject;


        // InitArray reads m_Sprite_CardBgwen2, so it must come after the lookups above.
        this.InitArray();
        // InitCloneObj reads m_GameObject_CardInfoxx, so it also depends on the lookups having
        // finished.
        this.InitCloneObj();
    }

        /// <summary>
        /// This array stays null until InitArray runs. After that it has one element, the same
        /// reference as m_Sprite_CardBgwen2.
        /// </summary>
        public UISprite[] m_Sprite_CardBgwen = null;
        private void InitArray()
        { 
            // The array holds the numbered CardBgwen sprites. The prefab only has number 2.
            m_Sprite_CardBgwen = new UISprite[]{
            m_Sprite_CardBgwen2};
            InitArray2();
        }
          
        private void InitArray2()
        { 
        }

    /// <summary>
    /// InitView runs this once. Each call adds another per-card component to the template.
    /// </summary>
    private void InitCloneObj()
    {
        // The component is attached to the template before any cloning. Instantiate then copies it
        // into every card with its public fields already pointing at that clone's own children.
        UI_MonthCardGameObject_CardInfo m_GameObject_CardInfo = m_GameObject_CardInfoxx.gameObject.AddComponent<UI_MonthCardGameObject_CardInfo>();
        // This InitView resolves its paths from the template itself, so the component's fields
        // point at the template's children while the template is still active.
        m_GameObject_CardInfo.InitView();
        // The template is hidden so that only clones are shown. Clones copy this inactive state
        // and stay hidden until PlayadaA activates them.
        m_GameObject_CardInfoxx.gameObject.SetActive(false);
    }

    /// <summary>
    /// This is the per-card view bound to one cloned card. Its paths start at the card root, while
    /// the outer class's paths start at m_uipos.
    /// </summary>
    public class UI_MonthCardGameObject_CardInfo : MonoBehaviour 
    {
        public GameObject m_GameObject_CardInfoxx;
        public GameObject m_CardInfoPos;
        public UISprite m_Sprite_CardTypeBG;
        public UISprite m_Sprite_BGPic;
        public UILabel m_Label_name;
        public UISprite m_Sprite_CardBgwen2;
        public GameObject m_Button_Buy;
        public UILabel m_Label_CardMoney;
        public UILabel m_Label_moneynums;
        public UILabel m_Label_BuyEffPos;
        public GameObject m_GameObject_AllReadyHave;
        public UILabel m_Label_LeftTime;
        public GameObject m_GameObject_FirstRewardPos;
        public GameObject m_GameObject_DaliyRewardPos;
        public GameObject m_Button_GetReward;
        public GameObject m_GameObject_GetDone;
        public int m_nUserData;
        public object m_arg;

        /// <summary>
        /// It resolves the same nodes as the outer InitView without the
        /// m_uipos/GameObject_CardInfoGroup/m_GameObject_CardInfoxx prefix. A card must keep this
        /// inner layout wherever it is placed.
        /// </summary>
        public void InitView()
        {
            if (this.gameObject == null) {
            return;
            }
            
            // The card root itself is the CardInfoxx reference, so every clone points at itself
            // rather than at the template.
            m_GameObject_CardInfoxx = this.gameObject;
            // m_CardInfoPos is the parent of every other card node. PlayadaA gets its TweenScale
            // to animate the whole card at once.
            m_CardInfoPos = this.gameObject.transform.FindChild("m_CardInfoPos").gameObject;
            m_Sprite_CardTypeBG = this.gameObject.transform.FindChild("m_CardInfoPos/m_Sprite_CardTypeBG").GetComponent<UISprite>();
            m_Sprite_BGPic = this.gameObject.transform.FindChild("m_CardInfoPos/m_Sprite_BGPic").GetComponent<UISprite>();
            m_Label_name = this.gameObject.transform.FindChild("m_CardInfoPos/m_Label_name").GetComponent<UILabel>();
            m_Sprite_CardBgwen2 = this.gameObject.transform.FindChild("m_CardInfoPos/GameObject_Bg/m_Sprite_CardBgwen2").GetComponent<UISprite>();
            m_Button_Buy = this.gameObject.transform.FindChild("m_CardInfoPos/m_Button_Buy").gameObject;
            m_Label_CardMoney = this.gameObject.transform.FindChild("m_CardInfoPos/m_Button_Buy/m_Label_CardMoney").GetComponent<UILabel>();
            m_Label_moneynums = this.gameObject.transform.FindChild("m_CardInfoPos/m_Button_Buy/m_Label_moneynums").GetComponent<UILabel>();
            // PlayEff places the flash effect at this label's position and parents the effect to
            // it.
            m_Label_BuyEffPos = this.gameObject.transform.FindChild("m_CardInfoPos/m_Button_Buy/m_Label_BuyEffPos").GetComponent<UILabel>();
            // AddRechargeInfo shows this block and hides the Buy button together, so a card shows
            // one or the other.
            m_GameObject_AllReadyHave = this.gameObject.transform.FindChild("m_CardInfoPos/m_GameObject_AllReadyHave").gameObject;
            m_Label_LeftTime = this.gameObject.transform.FindChild("m_CardInfoPos/m_GameObject_AllReadyHave/m_Label_LeftTime").GetComponent<UILabel>();
            m_GameObject_FirstRewardPos = this.gameObject.transform.FindChild("m_CardInfoPos/GameObject_RewardGroup/m_GameObject_FirstRewardPos").gameObject;
            m_GameObject_DaliyRewardPos = this.gameObject.transform.FindChild("m_CardInfoPos/GameObject_RewardGroup/m_GameObject_DaliyRewardPos").gameObject;
            m_Button_GetReward = this.gameObject.transform.FindChild("m_CardInfoPos/m_Button_GetReward").gameObject;
            // AddRechargeInfo shows GetDone when today's reward is claimed. It shows GetReward
            // only when the reward is unclaimed and the card is still owned.
            m_GameObject_GetDone = this.gameObject.transform.FindChild("m_CardInfoPos/m_GameObject_GetDone").gameObject;
            
            
            // Must run after the lookups, because the array copies the sprite reference found
            // above.
            this.InitArray();
        }

        /// <summary>
        /// A clone receives this array through Instantiate along with the other fields. Its element
        /// then refers to the clone's own sprite.
        /// </summary>
        public UISprite[] m_Sprite_CardBgwen = null;
        private void InitArray()
        { 
            m_Sprite_CardBgwen = new UISprite[]{
            m_Sprite_CardBgwen2};
            InitArray2();
        }
          
        private void InitArray2()
        { 
        }
    }
}
