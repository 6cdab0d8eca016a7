/*
 * Runs the character creation screen. Activation reads a choice cooldown from config, and
 * ActiveComplete sets up the view and fills in a random name. Choosing male or female enables and
 * disables the buttons and shows a preview effect. The effect is loaded asynchronously, parented
 * to the camera named "3dcamera_BossBorn", and follows that camera each Update. SendMsg validates
 * the name and sex and sends one register request per view setup. ResetView destroys the preview
 * effects when the screen is left or hidden.
 */
using UnityEngine;
using System;

/// <summary>
/// 创建角色界面
/// </summary>
class CreatePlayer : UIBasePanel
{
    /// <summary>
    /// Set by the constructor, or created on demand by GetInstance.
    /// </summary>
    private static CreatePlayer m_Instance;
    public UI_CreatePlayerUI m_uiCreatePlayer;
    public System.Random ro = new System.Random();
    public string _keepEffectCreatePlayer = "common_ui_buttonflash";
    public string showmusic = "Sounds/UI/create_role2";
    /// <summary>
    /// 0 means no choice yet, 1 is male and 2 is female. SendMsg rejects 0.
    /// </summary>
    public byte m_HeroSexID;
    GameObject effectobjCreatePlayer;
    public GameObject rotStone;
    public bool bMsgCD;							// 防止CG_REQUEST_REGISTER 发送过频

    /// <summary>
    /// Minimum number of seconds between sex choices. The default of 1.5 is replaced by the
    /// "ChoosePlayerTime" config value.
    /// </summary>
    private float m_gapTm = 1.5f;
    /// <summary>
    /// Seconds since the last sex choice, advanced by Update every frame. The starting value of -1
    /// lets ChoseMale through only while it is exactly -1.
    /// </summary>
    private float m_gapTmStart = -1;

	String femaleEffect = "common_ui_chuangjue_nvzhu";
    GameObject m_goFemale;
    String maleEffect = "common_ui_chuangjue_nanzhu";
    GameObject m_goMale;
    GameObject m_goCam3d;

    public CreatePlayer(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        m_Instance = this;
    }

    public override void Active(object arg)
    {
        base.Active(arg);
        CData_ParameterConfig_Element ele = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ChoosePlayerTime");
        if (ele.GetError())
            return;
        // float.Parse throws if the config value is not numeric.
        m_gapTm = float.Parse(ele.m_Value);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();

        InitView();
        GetRandName(null);
    }

    public static CreatePlayer GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new CreatePlayer(
                FrameID.FRAME_CREATEPLAYER,
                Enum_PrefabName.UI_CreatePlayer,
                eUIPrioType.Prio_Default
                );
        }

        return m_Instance;
    }

    bool bInitScreenAdapt = false;
    Vector3 m_Button_CloseVec3;
    public void InitView()
    {
        // Clears the send guard, so each view setup allows one register request.
        bMsgCD = false;
        if (m_uiCreatePlayer == null)
        {
            m_uiCreatePlayer = frameObj.GetComponent<UI_CreatePlayerUI>();
        }
        m_uiCreatePlayer.m_Button_Male.GetComponent<UIButton>().isEnabled = true;
        m_uiCreatePlayer.m_Button_Female.GetComponent<UIButton>().isEnabled = true;
        m_uiCreatePlayer.m_Sprite_SelectMale.gameObject.SetActive(false);
        m_uiCreatePlayer.m_Sprite_SelectFemale.gameObject.SetActive(false);

        // The default click sound is turned off because SendLogin plays its own sound.
        UIEventListener.Get(m_uiCreatePlayer.m_Button_Confirm).bPlayBtnMusic = false;
        UIEventListener.Get(m_uiCreatePlayer.m_Button_Confirm).onClick = SendLogin;
        UIEventListener.Get(m_uiCreatePlayer.m_Button_Random).onClick = GetRandName;
        UIEventListener.Get(m_uiCreatePlayer.m_Button_Male).onClick = ChoseMale;
        UIEventListener.Get(m_uiCreatePlayer.m_Button_Female).onClick = ChoseFemale;
        UIEventListener.Get(m_uiCreatePlayer.m_Button_Close).onClick = ReturnSelectServer;

        // A literal "/n" in the table text becomes a real line break.
        m_uiCreatePlayer.m_Label_InputNameBG2.text = DataHelper.GetValue_ByIndex_AttributeName("LabelChangeNameMainBG2").m_Name.Replace("/n", "\n");
        // The previous flash effect is destroyed before a new one is loaded into the confirm
        // button by PlayEffCreatePlayer.
        GameObject.Destroy(effectobjCreatePlayer);
        Game.ResourceManager.Instance.AddTaskLoad(_keepEffectCreatePlayer, PlayEffCreatePlayer);

        SetScreenAdapt();
        // If several cameras match the name, the last one found is used as the parent for the
        // preview effects.
        for (int i=0; i < Camera.allCameras.Length; ++i)
        {
            if (Camera.allCameras[i].name == "3dcamera_BossBorn")
            {
                m_goCam3d = Camera.allCameras[i].gameObject;
            }
        }
        
        // The random-name button is shown only when PlayNameOpen is 1. If the config is missing,
        // the button is left as it was.
        CData_ParameterConfig_Element els=CData_ParameterConfig.GetInstance().GetValue_ByIndex("PlayNameOpen");
        if (!els.GetError())
        {
            m_uiCreatePlayer.m_Button_Random.SetActive(int.Parse(els.m_Value) == 1);
        }
    }
    void PlayFemaleEff(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        // Spawned at the origin, then parented to the preview camera.
        m_goFemale = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity)as GameObject;
        m_goFemale.transform.parent = m_goCam3d.transform;
        m_goFemale.transform.localScale = Vector3.one;
        // The female effect shows only when female is the current choice; male is the default.
        m_goFemale.SetActive(m_HeroSexID == 2);
    }

    void PlayMaleEff(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        m_goMale = UnityEngine.Object.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
        m_goMale.transform.parent = m_goCam3d.transform;
        m_goMale.transform.localScale = Vector3.one;
        // Visible unless female is the current choice, so it also shows while no sex is chosen.
        m_goMale.SetActive(m_HeroSexID != 2);
    }

	public override void SetScreenAdapt()
	{
        if (m_uiCreatePlayer == null)
		{
			return;
		}
		
		// Skipped when the screen is not full screen and camera FOV adaptation is on.
		ScreenAdapt info = GUIRoot.Instance.GetScreenAdapt();
		if (info.m_bUseFullScreen == false && info.m_bUseCameraFov == true)
		{
			return;
		}
        // The original close-button position is cached once, so every call offsets from it instead
        // of adding up. With an original y of 300, a delta of 20 gives 320, and a later delta of
        // 25 gives 325.
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            m_Button_CloseVec3 = m_uiCreatePlayer.m_Button_Close.transform.localPosition;
        }

        float fxDif = m_Button_CloseVec3.x;
        float fyDif = m_Button_CloseVec3.y;
        float fzDif = m_Button_CloseVec3.z;
        
        fyDif = m_Button_CloseVec3.y + info.m_fAdaptDeltaY;
        m_uiCreatePlayer.m_Button_Close.transform.localPosition = new Vector3(fxDif, fyDif, fzDif);
    }

    // 发送消息
    public void SendLogin(GameObject go)
    {
        // The name is read from the label, which GetRandName also writes.
        string strName = m_uiCreatePlayer.m_Label_PlayerName.text;
        SendMsg(strName);

        //进入游戏音效
        MusicPlayer.StartPlayMusic("Sounds/UI/enterbattle", false, 1, true);

        // The Adjust event is sent only while its state is "0". Setting the state to "1" means it
        // fires once.
        if (SdkConector.g_useAndroidAndIos && SdkConector.GetAdustState((int)(Adjust_Type.AT_Access)).Equals("0"))
        {
            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken1);
            SdkConector.SetAdustState((int)(Adjust_Type.AT_Access), "1");
        }
    }

    public void SendMsg(string strName)
    {
        // Checks run in this order: banned words, no sex chosen, CulcGBLen over 14, UTF-8 byte
        // length outside 4 to m_MAXNAMELENGTH, then the send guard. For example, "ab" is only 2
        // bytes and is rejected.
        if (GameUtility.GetInstance().HaveUndueWord(strName))
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.NameInvalid, 0, null);
            return;
        }
        if (this.m_HeroSexID == 0)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.CreatePlayerWrong, 0, null);
            return;
        }
        byte[] bName = System.Text.UTF8Encoding.UTF8.GetBytes(strName);

        if (GameUtility.GetInstance().CulcGBLen(strName) > 14)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthWrong, 0, null);
            return;
        }

        if (bName.Length < 4 || bName.Length > ClientComm.m_MAXNAMELENGTH)
        {
            MessageTip.Instance().Creat(Enum_MessageTipType.NameLengthWrong, 0, null);
            return;
        }
        if( bMsgCD )
            return;
        // In this class the guard is cleared only by InitView.
        bMsgCD = true;

        CSMsgRequestRegister msg = new CSMsgRequestRegister();
        msg.m_ucHeroID = m_HeroSexID;
        // The name goes into a buffer of fixed size m_MAXNAMELENGTH, and the bytes after it stay
        // zero. The length check above guarantees that CopyTo fits.
        msg.m_szName = new byte[ClientComm.m_MAXNAMELENGTH];
        bName.CopyTo(msg.m_szName, 0);
        AppInvoker.CallServer((ushort)NetCmd.MSG_REQUEST_REGISTER, msg);
    }

    /// <summary>
    /// On Random Name
    /// </summary>
    /// <param name="go"></param>
    public void GetRandName(GameObject go)
    {
        // Sets both the label and the input field, so what the player sees matches what SendLogin
        // reads.
        string strName = RandomName();
        m_uiCreatePlayer.m_Label_PlayerName.text = strName;
        m_uiCreatePlayer.m_Input_PlayerName.GetComponent<UIInput>().value = strName;
    }

    private void ReturnSelectServer(GameObject go)
    {
        GameAllEx.Instance.GotoLoginScene();
        ResetView();
    }

    public override void ResetView()
    {
        // Once Unity has destroyed an object, its bool test is false. The Chose methods then
        // reload the effect instead of reusing it.
        if (m_goFemale)
        {
            Animation anim = m_goFemale.GetComponent<Animation>();
            if (anim)
            {
                anim.Stop();
            }
            GameObject.Destroy(m_goFemale);
        }

        if (m_goMale)
        {
            Animation anim = m_goMale.GetComponent<Animation>();
            if (anim)
            {
                anim.Stop();
            }
            GameObject.Destroy(m_goMale);
        }
    }

    /// <summary>
    /// A null sender means a call from code, which triggers FirstInCreatePlayer; a click triggers
    /// OnMaleClicked. With a cooldown of 1.5, a choice made 0.8 s after the previous one is
    /// ignored.
    /// </summary>
    public void ChoseMale(GameObject go = null)
    {
        if (m_gapTmStart != -1)
            if (m_gapTmStart<m_gapTm)
                return;
        m_gapTmStart = 0;
        // The chosen button is disabled and the other is enabled, so the current choice cannot be
        // clicked again.
        m_uiCreatePlayer.m_Button_Male.GetComponent<UIButton>().isEnabled = false;
        m_uiCreatePlayer.m_Button_Female.GetComponent<UIButton>().isEnabled = true;
        m_HeroSexID = 1;
        m_uiCreatePlayer.m_Sprite_SelectMale.gameObject.SetActive(true);
        m_uiCreatePlayer.m_Sprite_SelectFemale.gameObject.SetActive(false);
        if (go == null)
        {
            CLuaFightStoryLine.GetInstance().FirstInCreatePlayer();
        }
        else
        {
            CLuaFightStoryLine.GetInstance().OnMaleClicked();
        }

        // An existing effect is reused; otherwise it is loaded, and PlayMaleEff sets its
        // visibility from m_HeroSexID when loading finishes.
        if (m_goMale)
        {
            m_goMale.SetActive(true);
        }
        else
        {
            Game.ResourceManager.Instance.AddTaskLoad(maleEffect, PlayMaleEff);
        }

        if (m_goFemale)
        {
            m_goFemale.SetActive(false);
        }
        else
        {
            Game.ResourceManager.Instance.AddTaskLoad(femaleEffect, PlayFemaleEff);
        }
    }

    public void ChoseFemale(GameObject go)
    {        
        // This has no -1 exemption. Starting from -1 with a cooldown of 1.5, the first female
        // choice is allowed about 2.5 s after activation.
        if (m_gapTmStart < m_gapTm)
            return;
        m_gapTmStart = 0;
        m_uiCreatePlayer.m_Button_Male.GetComponent<UIButton>().isEnabled = true;
        m_uiCreatePlayer.m_Button_Female.GetComponent<UIButton>().isEnabled = false;
        m_HeroSexID = 2;
        m_uiCreatePlayer.m_Sprite_SelectMale.gameObject.SetActive(false);
        m_uiCreatePlayer.m_Sprite_SelectFemale.gameObject.SetActive(true);
        CLuaFightStoryLine.GetInstance().OnFemaleClicked();

        if (m_goMale)
        {
            m_goMale.SetActive(false);
        }
        else
        {
            Game.ResourceManager.Instance.AddTaskLoad(maleEffect, PlayMaleEff);
        }

        if (m_goFemale)
        {
            m_goFemale.SetActive(true);
        }
        else
        {
            Game.ResourceManager.Instance.AddTaskLoad(femaleEffect, PlayFemaleEff);
        }
    }

    /// <summary>
    /// 获取随机姓名
    /// </summary>
    /// <returns></returns>
    public string RandomName()
    {
        string strName = string.Empty;

        CData_ParameterConfig_Element ele = CData_ParameterConfig.GetInstance().GetValue_ByIndex("PlayNameOpen");

        // A PlayNameOpen value of 0 yields an empty name. If the config entry is missing,
        // generation goes ahead.
        if (!ele.GetError() && int.Parse(ele.m_Value) == 0)
        {
            return strName;
        }

        int nFirstNum = CData_PlayerName.GetInstance().GetValue_ByType(1).Count;
        int nSecondNum = CData_PlayerName.GetInstance().GetValue_ByType(2).Count;
        int nThirdNum = CData_PlayerName.GetInstance().GetValue_ByType(3).Count;
        if (ro == null)
        {
            return string.Empty;
        }
        // If any of the three name-part tables is empty, the result is an empty name.
        if (nFirstNum < 1 || nSecondNum < 1 || nThirdNum < 1)
        {
            return string.Empty;
        }
        int nFirstIndex = 0;
        for (int i = 0; i < 1000; i++)
        {
            if (i == 500)
            {
                // Only the draw at i == 500 is kept. Random.Next(1, n) returns an index from 1 to
                // n-1, so with n = 5 it gives 1 to 4; with n = 1 it returns 1.
                nFirstIndex = ro.Next(1, nFirstNum);
            }
        }
        string strFirst = null;
        string strSecond = null;
        string strThird = null;
        if (nFirstIndex >= 1 && nFirstIndex <= nFirstNum)
        {
            strFirst = CData_PlayerName.GetInstance().GetValue_ByTypeAndIndex(1, nFirstIndex).m_Name;
        }

        int nSecondIndex = 0;
        for (int i = 0; i < 1000; i++)
        {
            if (i == 500)
            {
                nSecondIndex = ro.Next(1, nSecondNum);
            }
        }
        if (nSecondIndex >= 1 && nSecondIndex <= nSecondNum)
        {
            strSecond = CData_PlayerName.GetInstance().GetValue_ByTypeAndIndex(2, nSecondIndex).m_Name;
        }

        int nThirdIndex = 0;
        for (int i = 0; i < 1000; i++)
        {
            if (i == 500)
            {
                nThirdIndex = ro.Next(1, nThirdNum);
            }
        }
        if (nThirdIndex >= 1 && nThirdIndex <= nThirdNum)
        {
            strThird = CData_PlayerName.GetInstance().GetValue_ByTypeAndIndex(3, nThirdIndex).m_Name;
        }
        // A name part stored as "0" is replaced with ".".
        if (strThird == "0")
        {
            strThird = ".";
        }
        if (strFirst == "0")
        {
            strFirst = ".";
        }
        if (strSecond == "0")
        {
            strSecond = ".";
        }
        // A part left null adds nothing to the concatenated name.
        strName = strFirst + strSecond + strThird;
        return strName;
    }

    /// <summary>
	/// 隐藏ui
	/// </summary>
    public override void DeActive()
    {
        base.DeActive();

		// Runs after the base hide, so the preview effects are destroyed whenever the screen is
		// hidden.
		ResetView();
    }

    private void PlayEffCreatePlayer(UnityEngine.Object obj)
    {
        // 动画
        if (obj == null)
        {
            return;
        }
        // Placed at the confirm button's world position and drawn before the confirm label. It is
        // then parented to the button and stretched to 0.95 by 1.1.
        effectobjCreatePlayer = UnityEngine.Object.Instantiate(obj, m_uiCreatePlayer.m_Button_Confirm.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effectobjCreatePlayer, m_uiCreatePlayer.m_Label_Confirm);
        effectobjCreatePlayer.transform.parent = m_uiCreatePlayer.m_Button_Confirm.transform;
        effectobjCreatePlayer.transform.localScale = new Vector3(0.95f, 1.1f, 1);
    }

    public override void Update()
    {
        base.Update();
        // This timer drives the choice cooldown in ChoseMale and ChoseFemale.
        m_gapTmStart += Time.deltaTime;
        if (m_goFemale && m_goCam3d)
        {
            // Each frame, the effects take the camera's local position and rotation.
            m_goFemale.transform.localPosition = m_goCam3d.transform.localPosition;
            m_goFemale.transform.localRotation = m_goCam3d.transform.localRotation;
        }
        if (m_goMale && m_goCam3d)
        {
            m_goMale.transform.localPosition = m_goCam3d.transform.localPosition;
            m_goMale.transform.localRotation = m_goCam3d.transform.localRotation;
        }
    }
}
