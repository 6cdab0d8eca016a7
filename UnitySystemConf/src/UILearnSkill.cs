/*
 * Shows a skill's icon, name and tip text, then closes itself after three seconds. Active keeps
 * the skill element passed in. ActiveComplete finds the child widgets on the first creation only.
 * ShowView then fills the widgets from the stored element and restarts the countdown that Update
 * advances every frame.
 */
using UnityEngine;

class UILearnSkill : UIBasePanel
{
    private CData_Skill_Element temp_info = null;

    public UILearnSkill(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Prompt)
        : base(id, resName, impower)
	{
	}
	
	public override void Active(object arg){
		// The argument must be a CData_Skill_Element, or the cast throws; ShowView reads it later.
		temp_info = (CData_Skill_Element)arg;
		base.Active(arg);
	}
    /// <summary>
    /// 创建完成时做的处理
    /// </summary>
    protected override void ActiveComplete()
    {
		// Create has to run before ShowView, because it assigns the widget fields that ShowView
		// writes to.
		Create();
        base.ActiveComplete ();
        ShowView();
   
    }

    /// <summary>
    /// 反激活
    /// </summary>
    public override void DeActive()
    {
        base.DeActive ();
       
    }

    /// <summary>
    /// 创建对象
    /// </summary>
    private void Create()
    {
		if (!BeCreate){
            Initialization();
        }
		
    }

    public void ShowView()
    {
		// Restarts the three-second countdown each time the panel is shown.
		_curTime = 0;
        m_skillIcon.spriteName = temp_info.m_SkillIcon;
        m_skillName.text = temp_info.m_SkillName;
        // Turns the literal two-character sequence "/n" in the tip text into real line breaks.
        m_skillDes.text = temp_info.m_SkillTipText.Replace("/n", "\n");
    }
	#region TimeOut
	private float _curTime;

    /// <summary>
    /// 刷新
    /// </summary>
    public override void Update() {
		base.Update();
		_curTime += UnityEngine.Time.deltaTime;
		// Frame times add up until they reach 3 seconds; at 60 fps that is about 180 frames.
		if (_curTime >= 3) {
			DeActive();
		}
	}
	#endregion
	#region 响应回调
	/// <summary>
	/// 关闭界面
	/// </summary>
    private void ClosedView()
    {
        DeActive();
    }
	#endregion
	#region 
	public Transform m_pos;//抖动对象
	/// <summary>
    /// 初始化界面
    /// </summary>
    private void Initialization()
    {
        // The widgets are found by name under the "UI_Pos" child; a missing child leaves a null
        // reference.
        m_pos = FrameObj.transform.FindChild("UI_Pos");

        m_skillIcon = m_pos.FindChild("Sprite_SkillIcon").GetComponent<UISprite>();
        m_skillName = m_pos.FindChild("Label_SkillName").GetComponent<UILabel>();
        m_skillDes = m_pos.FindChild("Label_SkilInfo").GetComponent<UILabel>();
    }
    public UISprite m_skillIcon;
    public UILabel m_skillName;
    public UILabel m_skillDes;
	#endregion
}
