/*
 * Shows the victory screen for a Vortex pass: it reveals the earned stars one by one, marks which
 * challenge conditions were met and pops in the battle's reward items. Active takes object[]
 * {passId, starNum}, and ActiveComplete calls RefreshAllView, which starts the header tween, fills
 * the conditions and builds the rewards. The stars appear from Update: the tween's finish callback
 * sets _curStarState to 0, and RefreshStar then shows at most one star per frame as elapsed time
 * passes each star's slot. Closing calls BattleWinFrame.GoNext instead of deactivating this panel.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
class CvortexWin : UIBasePanel
{
    public UI_VortexWinUI m_UIInfo;
    
    private UISprite[] _starObj;
    private UILabel[] _conditionObj;
    private UISprite[] _conGouObj;
    /// <summary>
    /// InitView replaces this with the first condition label's own colour, which marks met
    /// conditions. _colorNot tints unmet ones.
    /// </summary>
    private Color _color = Color.white;
    private Color _colorNot = new Color(253 / 255.0f, 253 / 255.0f, 222 / 255.0f);
    
    private int _curPassId;
    private int _curStarNum;
    
    /// <summary>
    /// -1 means the star reveal has not started. Otherwise it is the index of the next star to
    /// show.
    /// </summary>
    private int _curStarState = -1;
    private float _curTime;
    private List<GameObject> _itemList = new List<GameObject>();
    
    public CvortexWin(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        bHistory = true;
        bFullScreenUI = false;
    }
    
    public override void Active(object arg)
    {
        if (arg != null)
        {
            object[] args = (object[])arg;
            _curPassId = (int)args[0];
            _curStarNum = (int)args[1];
        }
        base.Active(arg);
    }
    
    public override void DeActive()
    {
        base.DeActive();
        foreach (GameObject item in _itemList)
        {
            UnityEngine.Object.Destroy(item);
        }
        _itemList.Clear();
    }
    
    protected override void InitView()
    {
        base.InitView();
        m_UIInfo = FrameObj.GetComponent<UI_VortexWinUI>();
        _starObj = new UISprite[]
        {
            m_UIInfo.m_Sprite_Star1,
            m_UIInfo.m_Sprite_Star2,
            m_UIInfo.m_Sprite_Star3,
        };
        _conditionObj = new UILabel[]
        {
            m_UIInfo.m_Label_ChallengeCon1,
            m_UIInfo.m_Label_ChallengeCon2,
            m_UIInfo.m_Label_ChallengeCon3,
        };
        _conGouObj = new UISprite[]
        {
            m_UIInfo.m_Sprite_ConGou1,
            m_UIInfo.m_Sprite_ConGou2,
            m_UIInfo.m_Sprite_ConGou3,
        };
        UIEventListener.Get(m_UIInfo.m_ButtoneClose).onClick = OnBtnClickClosed;
        // The colour is captured before RefreshCondition recolours any label, so it keeps the
        // prefab's original colour.
        _color = m_UIInfo.m_Label_ChallengeCon1.color;
        SetScreenAdapt();
    }
    
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
    }
    
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        RefreshAllView();
    }
    
    public override void RefreshView()
    {
        base.RefreshView();
    }
    
    public override void Update()
    {
        base.Update();
        RefreshStar();
    }
    
    private void RefreshAllView()
    {
        PlayStarAnim();
        RefreshCondition(_curPassId, _curStarNum);
        RefreshReward();
    }
    
    private void RefreshCondition(int passId, int starNum)
    {
        CData_EctypeCfg_Element passData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (passData.GetError())
            return;
        // Assumes at most three conditions, matching the three label and tick arrays.
        for (int i = 0; i < passData.m_Condition.Length; i++)
        {
            CData_EctypeCondition_Element conData = CData_EctypeCondition.GetInstance().GetValue_ByConditionIndex(passData.m_Condition[i]);
            
            // The check receives the whole condition list plus this condition's type. A met
            // condition shows its tick fully (fillAmount 1) in the original colour. An unmet one
            // hides the tick and uses _colorNot.
            bool checkResult = EctypeCondition.isStarCondReached(passData.m_Condition, (EctypeConditionType)conData.m_ConditionType);
            
            _conditionObj[i].text = conData.m_ConditionDescript;
            int fillAmount = checkResult ? 1 : 0;
            Color color = checkResult ? _color : _colorNot;
            _conditionObj[i].color = color;
            _conGouObj[i].fillAmount = fillAmount;
        }
    }
    
    private void InitStar()
    {
        // Hides every star by disabling its sprite, so the reveal starts from none.
        for (int i = 0; i < _starObj.Length; i++)
        {
            if (_starObj[i].enabled)
            {
                _starObj[i].enabled = false;
            }
        }
    }
    
    private void PlayStarAnim()
    {
        InitStar();
        
        // Restarts the header tween from its current value and calls StartPlayStar when it
        // finishes. The state reset to -1 below keeps Update from showing stars before then.
        UITweener tweenObj = m_UIInfo.m_WinHeadBG.GetComponent<UITweener>();
        tweenObj.ResetToBeginning();
        tweenObj.SetStartToCurrentValue();
        tweenObj.SetOnFinished(StartPlayStar);
        tweenObj.PlayForward();
        
        _curStarState = -1;
        _curTime = 0;
    }
    
    private void StartPlayStar()
    {
        _curStarState = 0;
    }
    
    private void RefreshStar()
    {
        // Stops once all earned stars are shown, capped at the three star sprites.
        if (_curStarState < 0 || _curStarState >= _curStarNum || _curStarState >= _starObj.Length)
        {
            return;
        }
        _curTime += Time.deltaTime;
        // _curTime is not reset between stars, so star k appears once total time since the tween
        // ended reaches k times 0.3 s. Star 0 shows at once, star 1 at 0.3 s and star 2 at 0.6 s.
        if (_curTime >= _curStarState * 0.3f)
        {
            if (!_starObj[_curStarState].enabled)
            {
                _starObj[_curStarState].enabled = true;
            }
            _curStarState++;
        }
    }
    
    private void RefreshReward()
    {
        CData_EctypeCfg_Element passData = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(_curPassId);
        
        GameObject itempPerfab = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon, null);
        // Items come from the battle-begin data held in SystemGlobal.m_battleAtt.
        AwardItemInfoWrap[] itemList = SystemGlobal.m_battleAtt.m_BattleBeginWrap.m_itemInfo;
        int i = 0;
        for (i = 0; i < itemList.Length; ++i)
        {
            int itemId      = (int)itemList[i].m_uiItemID;
            int num         = (int)itemList[i].m_uiItemNum;
            GameObject go   = UnityEngine.Object.Instantiate(itempPerfab) as GameObject;
            go.transform.parent = m_UIInfo.m_ItemPos.transform;
            // Icons are laid out 120 apart from x 0. Each starts at zero scale and grows to full
            // over 0.2 s, delayed 0.1 s more per item, so the third item starts at 0.2 s.
            go.transform.localPosition = new Vector3(i * 120, 0, 0);
            go.SetActive(true);
            go.transform.localScale = Vector3.zero;
            UIEquipPro itemPro      = go.AddComponent<UIEquipPro>();
            itemPro.SetItemPro(itemId);
            itemPro.ShowNum(num);
            TweenScale tw   = go.AddComponent<TweenScale>();
            tw.from         = Vector3.zero;
            tw.to           = Vector3.one;
            tw.duration     = 0.2f;
            tw.delay        = 0.1f * i;
            // itemId and go are per-iteration locals, so each press handler shows the tip for its
            // own icon.
            UIEventListener.Get(go).onPress = delegate(GameObject o, bool press)
            {
                if (press)
                {
                    ShowTip.Instance.Start(itemId, DescTipType.Item, go.transform);
                }
                else
                {
                    ShowTip.Instance.Close();
                }
            };
            _itemList.Add(go);
        }
        UnityEngine.Object.Destroy(itempPerfab);
    }
    
    private void OnBtnClickClosed(GameObject go)
    {
        Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME).GoNext();
    }
}
