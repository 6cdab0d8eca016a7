/*
 * Shows a notice panel whose title, body and screen position come from a readme record chosen by
 * ID. InitView binds the labels and the close button. Active takes the record ID, and OpenReadMe
 * fills the panel from CData_Readme: "@" becomes a line break, and up to three parameters are
 * converted to time strings and placed into the body text.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 通用公告
/// </summary>
class UIReadMe : UIBasePanel
{
    public UIReadMe(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
        : base(id, _resName, _impower)
    {
    }

    protected override void InitView()
    {
        base.InitView();
        this.m_script = this.FrameObj.GetComponent<UI_ReadmeUI>();
        m_Lbl_ReadmeTitle = m_script.m_Label_ReadmeTitle;
        m_Lbl_ReadmeText  = m_script.m_Label_ReadmeText;

        UIEventListener.Get(m_script.m_Close_Readme).onClick = this.Click_Close;
    }

    public override void Active(object arg)
    {
        base.Active(arg);

        // The argument must be a boxed int, or the unboxing cast throws.
        this.m_MessageID = (int)arg;
        OpenReadMe();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    private void Click_Close(GameObject go)
    {
        this.DeActive();
    }

    /// <summary>
    /// 打开万能公告界面
    /// </summary>
    private void OpenReadMe()
    {
        CData_Readme_Element _readMe = CData_Readme.GetInstance().GetValue_ByID(m_MessageID);

        if (!_readMe.GetError())
        {
            // m_CreatePos must hold at least two values, for x and y.
            this.frameObj.transform.localPosition = new Vector3(_readMe.m_CreatePos[0], _readMe.m_CreatePos[1], 0);
            this.frameObj.SetActive(true);

            //兼容iOS屏蔽VIP显示
            if (InitServerConfig.bIosReview)
            {
                CData_AttributeName_Element _nameModel = CData_AttributeName.GetInstance().GetValue_ByIndex("VipTempName");
                if (!_nameModel.GetError())
                {
                    _readMe.m_ReadmeContent = _readMe.m_ReadmeContent.Replace("VIP", _nameModel.m_Name);
                    _readMe.m_ReadmeTitle = _readMe.m_ReadmeTitle.Replace("VIP", _nameModel.m_Name);
                }
            }
            
            m_Lbl_ReadmeTitle.text = _readMe.m_ReadmeTitle.Replace("@", "\n");
            string content = _readMe.m_ReadmeContent.Replace("@", "\n");
            var paraList = new List<object>();
            // Negative parameters are skipped, and the rest shift down in order. For example, if
            // Param1 is -1 and Param2 is 300, placeholder {0} receives Param2's converted time.
            if (_readMe.m_Param1 >= 0)
                paraList.Add(_readMe.m_Param1);
            if (_readMe.m_Param2 >= 0)
                paraList.Add(_readMe.m_Param2);
            if (_readMe.m_Param3 >= 0)
                paraList.Add(_readMe.m_Param3);
            
            for (int i = 0; i < paraList.Count; ++i)
            {
                int time = 0;
                // Entries whose text parses as an int are replaced with the time string produced
                // by ChangeTimeByTimeZoneEx.
                if (int.TryParse(paraList[i].ToString(), out time))
                {
                    paraList[i] = CTools.Instance().ChangeTimeByTimeZoneEx(time);
                }
            }
            
            // string.Format throws FormatException if the content refers to more placeholders than
            // there are parameters left.
            m_Lbl_ReadmeText.text = string.Format(content, paraList.ToArray());
        }
    }

    private UI_ReadmeUI m_script;
    private UILabel m_Lbl_ReadmeTitle;
    private UILabel m_Lbl_ReadmeText;
    private int m_MessageID;
}
