/*
 * Drives the tutorial focus overlay. It finds a control inside another UI panel and lays a
 * clickable copy of it over a dark backdrop. It also shows a finger, an NPC talk bubble, voice
 * lines and a skip button. Callers first pick the host panel with findBaseFrame. Focus,
 * findCtrlInFrame3 or ShowGirlTalk then set the static m_target and activate FRAME_FOCUSUI, whose
 * activation runs Creat and then ShowUI to build the copy. Clicks on the copy, talk bubble,
 * backdrop and skip button go back to CTutorial, and DeActive clears the shared target, host panel
 * and copy through ResetView.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using System.Reflection;
using Game;

//新手ui基类 
class CTutorialFocus : UIBasePanel
{

    //对话框上NPC头像的父窗口，如果没有给即为默认窗口
    public GameObject TalkPosParent;

    //根资源
    public GameObject m_UIView;

    //预制体构建数据
    public UI_TutorialUI m_UIinfo;


    /// <summary>
    /// BetterMain component of the object tagged "GameController", looked up in ShowUI only while
    /// this is still null.
    /// </summary>
    private BetterMain m_bm;
    //当前焦点窗口
    public static GameObject m_target;
    /// <summary>
    /// Copy of m_target made by ShowUI; the previous copy is destroyed before a new one is made and
    /// again in ResetView.
    /// </summary>
    private GameObject m_clone;

    /// <summary>
    /// Talk row last shown by ShowGirlTalk; sent to CTutorial.OnTalkFinish when the talk background
    /// is clicked.
    /// </summary>
    public int talkId;

    //新手第一次进入世界地图时
    public bool specialState = false;
    /// <summary>
    /// While set, the next click on the cloned control writes a per-user PlayerPrefs flag and
    /// clears this field.
    /// </summary>
    public bool s_Tip = false;
    /// <summary>
    /// Host panel chosen by findBaseFrame and read by findCtrlInFrame and findCtrlInFrame3; static
    /// and shared until ResetView clears it.
    /// </summary>
    private static UIBasePanel frame = null;
    /// <summary>
    /// Voice started by ShowTalkArrow or PlayTalkSound; they start a new voice only while this is
    /// null, which for a Unity object also holds once it is destroyed.
    /// </summary>
    private GameObject talkmusic;
    private GameObject musicobj;
    /// <summary>
    /// Talk background width used when the bubble text has seven characters or fewer.
    /// </summary>
    private int talkbgWidth = 260;

    public CTutorialFocus(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
	{
        // Registers this panel so GetInstance returns it instead of creating another.
        _Script = this;

        bHistory = false;

	}

    public static CTutorialFocus _Script = null;
    /// <summary>
    /// Creates the focus panel with FRAME_FOCUSUI and the tutorial prefab only when none has been
    /// constructed yet.
    /// </summary>
    public static CTutorialFocus GetInstance()
    {
        if(_Script == null)
        {
            _Script = new CTutorialFocus(FrameID.FRAME_FOCUSUI, Enum_PrefabName.UI_Tutorial, eUIPrioType.Prio_Default);
        }
        return _Script;
    }



    public override void Active(object arg)
    {
        base.Active(arg);
    }

    protected override void ActiveComplete()
    {
        // Creat must run before ShowUI, because ShowUI reads m_UIinfo, which Initialization fills
        // on the first activation.
        Creat();
        base.ActiveComplete();

        ShowUI();
    }

    public void Creat()
    {
        // Binds the loaded frame object and wires the UI only while BeCreate is false.
        if (BeCreate == false)
        {
            m_UIView = FrameObj;
            Initialization();
        }
     }

    /// <summary>
    /// Reads the public field named ctrname on the script component of the panel picked by the last
    /// findBaseFrame. Returns null when no panel was picked, it has no script component, its frame
    /// object is inactive, or the field yields no GameObject.
    /// </summary>
    public GameObject findCtrlInFrame(string framename, string ctrname)
    {
        GameObject ret = null;
        if(frame == null)
        {
            return null;
        }

        Component com = frame.m_UIScriptComponent;
        if (com == null)
        {
            return null;
        }

        if (!frame.frameObj.activeSelf)
        {
            return null;
        }

        ret = CheckHaveGuideObj(com, ctrname);
        if (ret == null)
        {
            return null;
        }

        return ret;
    }


    static public bool findBaseFrame(string franmename)
    {
        // The panel is stored in the static frame before it is checked, so frame stays set even
        // when this returns false.
        frame = Mgr.UI.GetFrame(franmename) as UIBasePanel;
        if (null == frame || null == frame.frameObj)
        {
            return false;
        }

        if (!frame.actived)
        {
            return false;
        }

        return true;
    }


    /// <summary>
    /// Reads a public instance field by name through reflection. A GameObject value is returned as
    /// is, and a UIWidget or UISlider value gives its gameObject. A missing field, a null value or
    /// any other type gives null.
    /// </summary>
    private GameObject CheckHaveGuideObj(Component cc, string ctrname)
    {
        FieldInfo fieldInfo = cc.GetType().GetField(ctrname);
        if (fieldInfo == null)
        {
            return null;
        }

        object obj = fieldInfo.GetValue(cc);
        if (obj == null)
        {
            return null;
        }

        GameObject goret = obj as GameObject;

        if (goret == null)
        {
            if (obj as UIWidget)
            {
                goret = (obj as UIWidget).gameObject;
            }

            if (obj as UISlider)
            {
                goret = (obj as UISlider).gameObject;
            }
        }

        return goret;
    }

    /// <summary>
    /// Finds a guide target by id in the host panel. If GetGuideComponent finds a component and
    /// frameofobj is given, the field named frameofobj on that component is the target; otherwise
    /// the component's object or GetGuideObj's result is. The result goes to m_target and the focus
    /// panel is activated.
    /// </summary>
    public GameObject findCtrlInFrame3(string ctrname, string id, string frameofobj)
    {
        GameObject ret = null;
        GameObject obj = null;
        if (!string.IsNullOrEmpty(id) && frame != null)
        {
            Component component = frame.GetGuideComponent(id, ctrname);
            if (component != null)
            {
                obj = component.gameObject;
            }
            else
            {
                obj = frame.GetGuideObj(id, ctrname);
            }

                

            if (!string.IsNullOrEmpty(frameofobj))
            {
                if (component != null)
                {
                    ret = CheckHaveGuideObj(component, frameofobj);
                    if (ret == null)
                    {
                        // A found component without the named field ends the lookup without
                        // changing m_target or activating the panel.
                        return null;
                    }

                    m_target = ret;
                }
                else
                {
                    m_target = obj;
                }
            }
            else
            {
                m_target = obj;
            }

            Mgr.UI.Active(FrameID.FRAME_FOCUSUI);
            return m_target;
        }

        return null;
    }

    static public bool TutorOpenFrame(string framename)
    {
        // Activates a panel that Mgr.UI reports as open under this name; false when there is none.
        BaseFrame newFrame = Mgr.UI.GetOpenFrame(framename) as BaseFrame;
        if (null == newFrame)
        {
            return false;
        }
        Mgr.UI.Active(newFrame.frameID);
        return true;
    }

    public bool Focus(string framen, string ctrname)
    {
        GameObject go = findCtrlInFrame(framen, ctrname);

        if (go == null)
        {
            return false;
        }

        m_target = go;

        // Activation leads to ActiveComplete and then ShowUI, which builds the clickable copy of
        // go.
        Mgr.UI.Active(FrameID.FRAME_FOCUSUI);

        return true;
    }



    public void ShowGirlTalk2()
    {
        // Nothing is shown if the "FirstRecruitHero" entry reports an error; m_target must already
        // be set.
        CData_AttributeName_Element talkText = DataHelper.GetValue_ByIndex_AttributeName("FirstRecruitHero");
        if (!talkText.GetError())
        {
            m_UIinfo.m_NPCTalk.SetActive(true);

            m_UIinfo.m_Finger.SetActive(true);
            m_UIinfo.m_Finger.transform.position = m_target.transform.position;

            m_UIinfo.m_Label_TalkInfo.text = talkText.m_Name;

            // Places the talk panel 480 units left of the finger, using the finger's local
            // coordinates.
            m_UIinfo.m_NPCTalk.transform.localPosition = new Vector3(m_UIinfo.m_Finger.transform.localPosition.x - 480.0f, m_UIinfo.m_Finger.transform.localPosition.y, m_UIinfo.m_Finger.transform.localPosition.z);

        }
    }

    public void ShowGirlTalk(int showgirl, int talkId, string voice)
    {
        this.talkId = talkId;
        Mgr.UI.Active(FrameID.FRAME_FOCUSUI);

        // Assigned with =, so any earlier click handler is replaced and one click reports only the
        // current talkId.
        UIEventListener.Get(m_UIinfo.m_Sprite_TalkBG.gameObject).onClick = onClickTalk;

        m_UIinfo.m_Sprite_BlackBG.gameObject.SetActive(true);

        m_UIinfo.m_NPCTalk.SetActive(true);
        // With showgirl 0 the NPC sprite keeps its previous state and the bubble is not moved
        // below.
        if (showgirl > 0)
        {
            m_UIinfo.m_Sprite_NPC.gameObject.SetActive(showgirl > 0);
        }
        
        Dictionary<int, CData_Talk_Element> talk = CData_Talk.GetInstance().GetValue_ByTalkID(talkId);
        // When several rows carry talkId, the last one enumerated sets the text.
        foreach (KeyValuePair<int, CData_Talk_Element> talkinfo in talk)
        {
            if (talkinfo.Value.m_TalkID == talkId)
            {
                m_UIinfo.m_Label_TalkInfo.text = talkinfo.Value.m_TalkString;
            }
        }

        if (showgirl > 0 && GetTalkPos(showgirl) != null)
        {
            m_UIinfo.m_NPCTalk.transform.position = GetTalkPos(showgirl).transform.position;
        }

        
        if (!string.IsNullOrEmpty(voice))
        {
            // Unlike ShowTalkArrow, this starts the voice on every call without checking
            // talkmusic.
            MusicPlayer.StartPlayMusic(voice, false, 1,true);
        }
    }

    /// <summary>
    /// isShowTalk is both the on/off switch for the bubble and the 1-based index of its position.
    /// </summary>
    public void ShowTalkArrow(bool isShowArrow, string buttonTip, int isShowTalk, string voice)
    {
        if (isShowArrow)
        {
            m_UIinfo.m_Finger.SetActive(isShowArrow);

            if (m_UIinfo != null && m_UIinfo.m_Sprite_BlackBG != null)
            {
                // Added with +=; ResetView removes it with -=.
                UIEventListener.Get(m_UIinfo.m_Sprite_BlackBG.gameObject).onClick += OnClkBg;
            }

            if (m_target)
            {
                Vector3 temp;
                temp = new Vector3();
                // In the special state the target is drawn by the camera tagged
                // "UICameraDuplicate". Its position goes to screen space through that camera, then
                // back to world space through the 2D UI camera with z set to 0. Without that
                // camera, temp stays the zero vector.
                if (specialState)
                {
                    GameObject dupCamObj = GameObject.FindGameObjectWithTag("UICameraDuplicate");
                    if (dupCamObj)
                    {
                        Camera dupCam = dupCamObj.GetComponent<Camera>();
                        Vector3 tempPos = dupCam.WorldToScreenPoint(m_target.gameObject.transform.position);
                        tempPos.z = 0;
                        temp = Mgr.UI.Root.ui_2D_Camera.camera.ScreenToWorldPoint(tempPos);
                        temp = new Vector3(temp.x,temp.y,0);
                    }
                }
                else
                {
                    temp = m_target.gameObject.transform.position;
                }

                m_UIinfo.m_Finger.transform.position = temp;
                // The special collider follows the finger so it sits over the target.
                m_UIinfo.m_SpecialCollider1.transform.position = temp;
            }
        }

        m_UIinfo.m_NPCTalk.gameObject.SetActive(isShowTalk > 0);
        
        if (isShowTalk > 0)
        {
            if (!string.IsNullOrEmpty(buttonTip))
            {
                m_UIinfo.m_Label_TalkInfo.text = buttonTip;
                // The width grows by 24 per character past seven and is capped at 325. With 9
                // characters, (9 - 7) * 24 + 260 = 308; with 10 characters, 332 exceeds 325, so
                // the width is 325.
                m_UIinfo.m_Sprite_TalkBG.width = talkbgWidth;
                int maxlength = 325;
                int textlength = m_UIinfo.m_Label_TalkInfo.text.Length;
                int tabtalkfirst = 325;
                int talkbgbefore = 260;
                if (textlength > 7)
                {
                    if ((textlength - 7) * 24 + talkbgbefore > tabtalkfirst)
                    {
                        m_UIinfo.m_Sprite_TalkBG.width = maxlength;
                    }
                    else
                    {
                        m_UIinfo.m_Sprite_TalkBG.width = (textlength - 7) * 24 + talkbgWidth;
                    }
                }
            }

            if (GetTalkPos(isShowTalk) != null)
            {
                m_UIinfo.m_NPCTalk.transform.position = GetTalkPos(isShowTalk).transform.position;
            }
        }

        

        if (!string.IsNullOrEmpty(voice) && talkmusic == null)
        {
            talkmusic = MusicPlayer.StartPlayMusic(voice, false, 1, true);
        }
    }

    public void PlayTalkSound(string voice)
    {
        if (!string.IsNullOrEmpty(voice) && talkmusic == null)
        {
            talkmusic = MusicPlayer.StartPlayMusic(voice, false, 1, true);
        }
    }
    //获取头像对话框的位置
    public GameObject GetTalkPos(int talkid)
    {
        // talkid counts from 1, so it must lie between 1 and the child count; with no parent set
        // the result is null.
        if (TalkPosParent != null)
        {
            return TalkPosParent.transform.GetChild(talkid-1).gameObject;
        }
        return null;
    }
    private void onClickTalk(GameObject go)
    {
        CTutorial.OnTalkFinish(talkId);
    }

    /// <summary>
    /// Caches the prefab's UI_TutorialUI and wires Skip to CTutorial.SkipCurStep. Falls back to the
    /// prefab's talk position group when no TalkPosParent was given.
    /// </summary>
    private void Initialization()
    {
        m_UIinfo = m_UIView.GetComponent<UI_TutorialUI>();
        if (m_UIinfo != null && m_UIinfo.m_Button_Skip != null)
        {
            UIEventListener.Get(m_UIinfo.m_Button_Skip).onClick = OnClkButton_Skip;
        }
        if (TalkPosParent == null)
        {
            TalkPosParent = m_UIinfo.m_TalkPosGroup;
        }
    }

    private void OnClkBg(GameObject go)
    {
        // A step whose condition reads Battle, the current pass id and ClickToTurn sends the
        // backdrop click to the battle guide instead. The length check keeps the three indexes in
        // range; int.Parse throws on a non-numeric entry.
        CData_Tutorial_Element stepCfg = CData_Tutorial.GetInstance().GetValue_ByIDAndsubID(CTutorial.GetGuideId(), CTutorial.GetStepId());
        if (!stepCfg.GetError() && stepCfg.m_condition.Length > 2 && int.Parse(stepCfg.m_condition[0]) == (int)TutorialStepConditionEnum.Battle && int.Parse(stepCfg.m_condition[1]) == Mgr.Prop.WorldMap.m_passID && int.Parse(stepCfg.m_condition[2]) == (int)BattleTutorType.ClickToTurn)//引导中 战斗道具点击
	    {
            CTutorial.OnBattleGuideClick();
            return;
	    }

        // The fallback sound starts once and is not started again while musicobj is held.
        if (musicobj == null)
        {
            musicobj = MusicPlayer.PlayGameMusic(MusicPlayer.MuscicType.MT_NODESTINATION);
        }
    }

    private void OnClkButton_Skip(GameObject btn)
    {
        CTutorial.SkipCurStep();
    }

    /// <summary>
    /// Hides every overlay piece first. It then shows either the blocking backdrop with a clickable
    /// copy of the target, or, in the special state, only the special collider.
    /// </summary>
    private void ShowUI()
    {
        if (m_bm == null && GameObject.FindGameObjectWithTag("GameController") != null)
        {
            m_bm = GameObject.FindGameObjectWithTag("GameController").GetComponent<BetterMain>();
        }

        if (m_clone)
        {
            UnityEngine.Object.Destroy(m_clone);
        }

        m_UIinfo.m_SpecialCollider1.SetActive(false);
        m_UIinfo.m_Button_Skip.SetActive(false);
        m_UIinfo.m_NPCTalk.SetActive(false);
        m_UIinfo.m_Finger.SetActive(false);

        if (m_UIinfo != null)
        {
            if (!specialState)
            {

                m_UIinfo.m_Sprite_BlackBG.gameObject.SetActive(true);
                // The backdrop collider takes the clicks, so only the copy above it reacts.
                m_UIinfo.m_Sprite_BlackBG.collider.enabled = true;

                if (m_target == null)
                {
                    return;
                }

                // The copy goes under the Skip button's parent, at the target's world position and
                // scale and with the target's name.
                GameObject obj = UnityEngine.Object.Instantiate(m_target) as GameObject;
                obj.transform.parent = m_UIinfo.m_Button_Skip.transform.parent;
                obj.transform.position = m_target.transform.position;
                obj.transform.localScale = m_target.transform.localScale;
                obj.name = m_target.name;
                obj.name = m_target.name;
                if (obj.collider)
                {
                    obj.collider.enabled = true;
                }
                obj.SetActive(true);
                m_clone = obj;

                UIEventListener listener = UIEventListener.Get(obj);
                // The copy reports to the tutorial first, then runs the original's click handlers;
                // m_EvnetOgrObj points back to the original.
                listener.onClick = ONClickCloneBtn;


                UIEventListener.VoidDelegate src_listener = UIEventListener.Get(m_target).onClick;
                if (src_listener != null)
                {
                    listener.onClick += src_listener;
                }
                listener.m_EvnetOgrObj = m_target;

            }
            else
            {
                m_UIinfo.m_SpecialCollider1.SetActive(true);

                m_UIinfo.m_Sprite_BlackBG.gameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// 显示或隐藏跳过按钮
    /// </summary>
    /// <param name="skip">1 隐藏跳过，其他 显示跳过</param>
    public void ShowSkipBtn(int skip)
    {
        if (m_UIinfo)
        {
            // 1 hides the button; any other value replays its TweenPosition from the start and
            // shows it.
            if (skip == 1)
            {
                m_UIinfo.m_Button_Skip.SetActive(false);
            }
            else
            {
                TweenPosition twe = m_UIinfo.m_Button_Skip.GetComponent<TweenPosition>();
                if (twe)
                {
                    twe.ResetToBeginning();
                    twe.PlayForward();
                }

                m_UIinfo.m_Button_Skip.SetActive(true);
            }
        }
    }

    /// <summary>
    /// Hides the overlay and removes the backdrop handler. It also clears the special state, the
    /// static target, the host panel and the copy, so the next focus starts from nothing.
    /// </summary>
    public override void ResetView()
    {
        if (m_UIinfo != null)
        {
            m_UIinfo.m_NPCTalk.SetActive(false);
            m_UIinfo.m_Sprite_BlackBG.gameObject.SetActive(false);
            m_UIinfo.m_Finger.SetActive(false);
            m_UIinfo.m_Button_Skip.SetActive(false);

            if (m_UIinfo != null && m_UIinfo.m_Sprite_BlackBG != null)
            {
                UIEventListener.Get(m_UIinfo.m_Sprite_BlackBG.gameObject).onClick -= OnClkBg;
            }
        }

        specialState = false;
        m_target = null;
        frame = null;

        if (m_clone)
        {
            UnityEngine.Object.Destroy(m_clone);
        }
    }

    private void ONClickCloneBtn(GameObject btn)
    {
        if (m_target!=null)
        {
            UIEventListener.Get(m_target).onClick -= ONClickCloneBtn;
        }

        // btn is the clicked copy, not the original target.
        CTutorial.OnButtonClickEvent(btn);
        if (GetInstance().s_Tip)
        {
            // The key is the user id followed by JsonHashIDs.BarTip, so the flag is stored per
            // user.
            PlayerPrefs.SetString(UnitySystemConf.SystemData.uID + JsonHashIDs.BarTip,"1");
            GetInstance().s_Tip = false;
        }
    }

    public override void DeActive()
    {
        // The base deactivation runs first; ResetView then clears the shared state.
        base.DeActive();
        ResetView();
    }

    

}
