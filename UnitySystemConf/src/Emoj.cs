/*
 * Builds a grid of emoji buttons inside the chat emotion picker each time the panel finishes
 * activating, and turns a click on a button into a "##NN" token. Create destroys earlier clones,
 * then copies a hidden template button once per emoji. It lays the copies out in columns of four,
 * sets each sprite, and stores each button's 1-based number in a dictionary that the click handler
 * reads. SetScreenAdapt then shifts the panel sideways from the first position it recorded.
 */
using UnityEngine;

class Emoj : UIBasePanel
{
    public UI_PlayerChatEmotionSelectionUI m_uiEmoj;
    private bool bInitScreenAdapt = false;
    private Vector3 frameObjVec3;
    private int m_EMOJNUM = 50;
    private float m_XGap = 45;
    private float m_YGap = 45;
    /// <summary>
    /// Maps each cloned button to its 1-based emoji number; Create clears and refills it, and
    /// onEmojClicked looks clicks up in it.
    /// </summary>
    System.Collections.Generic.Dictionary<GameObject,int> m_dicEmojButton = new System.Collections.Generic.Dictionary<GameObject,int>();
    public Emoj(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower) { }

    
    public override void Active(object arg)
    {
        base.Active(arg);
    }
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        // Runs on every activation, so the buttons are rebuilt each time the panel opens.
        Create();
    }
    public void Create()
    {
        if (FrameObj)
        {
            FrameObj.transform.localScale = Vector3.one;
            FrameObj.transform.localPosition = new Vector3(-68, -196, -1000);
            FrameObj.transform.parent = Mgr.UI.Root.transform;
            m_uiEmoj = FrameObj.GetComponent<UI_PlayerChatEmotionSelectionUI>();
            if (m_uiEmoj)
            {
                // The template stays hidden; only its clones are shown.
                m_uiEmoj.m_Button_EmotionIcon.SetActive(false);
                Vector3 emotionIconPosition = m_uiEmoj.m_Button_EmotionIcon.transform.localPosition;
                foreach (System.Collections.Generic.KeyValuePair<GameObject, int> pair in m_dicEmojButton)
                {
                    Object.Destroy(pair.Key);
                }
                m_dicEmojButton.Clear();
                if (m_dicEmojButton.Count == 0)
                {
                    for (int i = 0; i < m_EMOJNUM; ++i)
                    {
                        GameObject _EmojIcon = Object.Instantiate(m_uiEmoj.m_Button_EmotionIcon) as GameObject;
                        _EmojIcon.transform.parent = m_uiEmoj.m_EmotionPanel.transform;
                        // Fills four rows down before moving to the next column: i=5 gives column
                        // 1, row 1, so x = template.x + 45 and y = template.y - 45. Fifty icons
                        // make 13 columns, and the last holds two.
                        float _y = emotionIconPosition.y - m_YGap * (i % 4);
                        float _x = emotionIconPosition.x + (i / 4) * m_XGap;
                        _EmojIcon.transform.localPosition = new Vector3(_x, _y, emotionIconPosition.z);
                        _EmojIcon.transform.localScale = Vector3.one;
                        GameObject _ButtonICon = _EmojIcon.transform.gameObject;
                        if (_ButtonICon)
                        {
                            UISprite _BackGround = _ButtonICon.transform.FindChild("Background_EmotionIcon").GetComponent<UISprite>();
                            if (_BackGround)
                            {
                                // Zero-pads to two digits: i=4 gives "Emotion05", i=11 gives
                                // "Emotion12".
                                string _SpriteName = "Emotion" + ((i + 1 < 10) ? "0" : string.Empty) + (i + 1);
                                _BackGround.spriteName = _SpriteName;
                            }
                        }
                        _EmojIcon.SetActive(true);
	                    UIEventListener.Get(_ButtonICon).onClick = onEmojClicked;
                        // Reassigned on every pass, which has the same effect as assigning it
                        // once.
                        UIEventListener.Get(m_uiEmoj.m_Sprite_TuchClose.gameObject).onClick = OnEmojCloseClicked;
                        m_dicEmojButton.Add(_EmojIcon, i+1);
                    }
                }
            }
            TweenScale _EmojTween = m_uiEmoj.GetComponent<TweenScale>();
            if (_EmojTween)
            {
                _EmojTween.ResetToBeginning();
                _EmojTween.PlayForward();
            }
            SetScreenAdapt();
        }
    }

    public void OnEmojCloseClicked(GameObject go)
    {
        Mgr.UI.DeActive(FrameID.FRAME_EMOJ);
    }

    public override void SetScreenAdapt()
    {
        ScreenAdapt _SA = GUIRoot.Instance.GetScreenAdapt();
        // Leaves the position alone when the full screen is not used but camera-FOV adaptation is.
        if (!_SA.m_bUseFullScreen && _SA.m_bUseCameraFov)
            return;
        if (!bInitScreenAdapt)
        {
            bInitScreenAdapt = true;
            // The base position is captured only once, so repeated calls offset from it instead of
            // adding shifts together.
            frameObjVec3 = frameObj.transform.localPosition;
        }

        float _x = frameObjVec3.x - _SA.m_fAdaptDeltaX;
        float _y = frameObjVec3.y;
        float _z = frameObjVec3.z;
        frameObj.transform.localPosition = new Vector3(_x, _y, _z);
    }
	
    public void onEmojClicked(GameObject go)
    {
        if (m_dicEmojButton.ContainsKey(go))
        {
            // Number 7 becomes "##07" and 23 becomes "##23", matching the sprite numbering.
            string _EmojIndex = "##" + ((m_dicEmojButton[go] < 10) ? "0" : string.Empty) + m_dicEmojButton[go];
            CreatePlayerChat.GetInstance().AddEmojToStr(_EmojIndex);
            UI_Friend_Dlg friendDlg = Mgr.UI.GetPanel<UI_Friend_Dlg>(FrameID.UI_Friend);
            // The token goes into the friend dialog's input only while that panel is active.
            if (friendDlg.actived == true)
            {
                UIInput cur = friendDlg.m_UIInfo.m_Input_ChatInputbg.GetComponent<UIInput>();
                cur.value = cur.value + _EmojIndex;	
            }
            
        }
    }
    void Update()
    { 
    }
}
