/*
 * Shows the reveal sequence when a hero is obtained. Active records the hero ID and new-hero flag,
 * and ActiveComplete calls Paly, which requests the effects and runs ShowUI. ShowUI sets the
 * titles and background, then starts the PlayShowModel coroutine, which over about 2.2 seconds
 * plays the hero's sound, loads the model and quality ring, and then shows the soul tip, hero
 * text, close and share buttons. Closing destroys the model and effects and calls DeActive, which
 * either replays the sequence for the next entry in m_HeroGetInfoList or closes the panel.
 * nCurHeroID and NewHero are the state the later steps read.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

internal class CGetHero : UIBasePanel
{
    /// <summary>
    /// Set by the constructor to the most recently created instance.
    /// </summary>
    public static CGetHero _Script;
    public GameObject m_UIView = null;
    /// <summary>
    /// Static, so it holds the view found by whichever panel ran InitView last.
    /// </summary>
    public static UI_HeroGetUI m_UIinfo;
    public delegate void OnShowOver();
    /// <summary>
    /// Raised by OnBtnClose only while the UI_HeroLuckDraw panel is active; subscribe through
    /// AddShowOver and DecShowOver.
    /// </summary>
    public event OnShowOver onShowOver;
    private string strEffect = "chuangjue_feixing_sjh_02";
    private string strEffect3 = "common_ui_gethero02";
    /// <summary>
    /// Ring effect name built in ShowUI from the quality; left unchanged when the hero is missing
    /// from SystemData.m_heroInfos.
    /// </summary>
    private string strEffect4;
    private int nCurHeroID;
    /// <summary>
    /// Quality value whose tens digit picks the ring effect name.
    /// </summary>
    private int nCurQuality;
    /// <summary>
    /// Shown model; CreatModel only builds one while this is null, so Close destroys and clears it
    /// before the next hero is shown.
    /// </summary>
    private GameObject m_model;
    private GameObject effObj;
    private GameObject effObj2;
    /// <summary>
    /// Unlike effObj and effObj2, Close does not destroy this one, so ShowUI reuses it for later
    /// heroes instead of loading strEffect3 again.
    /// </summary>
    private GameObject effObj3;
    /// <summary>
    /// Ring under the model; hidden at the start of PlayShowModel and reused by CreateQualityEffect
    /// when its name still matches.
    /// </summary>
    private GameObject m_effect_quality;
    public bool NewHero = false;
    /// <summary>
    /// Pending heroes; each DeActive shows and removes the first entry instead of closing, so the
    /// panel plays the list in order until it is empty.
    /// </summary>
    public List<HeroGetInfo> m_HeroGetInfoList = new List<HeroGetInfo>();
    public CGetHero(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
        _Script = this;
        bFullScreenUI = true;
    }

    public override void Active(System.Object arg)
    {
        if (arg != null)
        {
            // Any non-null argument of another type throws on this cast; a null argument keeps the
            // previous hero ID and flag.
            HeroGetInfo info = (HeroGetInfo)arg;
            nCurHeroID = info.m_nHeroID;
            NewHero = info.m_bIsNewHero;
        }
        base.Active(arg);
    }

    protected override void InitView()
    {
        m_UIView = FrameObj;
        m_UIinfo = m_UIView.GetComponent<UI_HeroGetUI>();
        UIEventListener.Get(m_UIinfo.m_Button_Share).onClick = OnShare;
        UIEventListener.Get(m_UIinfo.m_Button_Close).onClick = OnBtnClose;
        //防止选中状态图片再第一次打开界面时闪动
        m_UIinfo.m_Sprite_HeroRate.gameObject.SetActive(false);
        UIEventListener.Get(m_UIinfo.m_Sprite_HeroRate.gameObject).onPress = OnShowTip;
        // Turns each literal "/n" in the label text into a real line break.
        m_UIinfo.m_HeroRateText.text = m_UIinfo.m_HeroRateText.text.Replace("/n","\n");
    }

    private void ShowShareBtn(bool bShow)
    {
        // The share button shows only when ShareSettingOpen parses to a non-zero integer, bShow is
        // true and the iOS review flag is off; if the lookup reports an error the button keeps its
        // current state.
        CData_ParameterConfig_Element info = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareSettingOpen");
        if (!info.GetError())
        {
            if (int.Parse(info.m_Value) != 0 && bShow && !InitServerConfig.bIosReview)
            {
                m_UIinfo.m_Button_Share.SetActive(true);
            }
            else
            {
                m_UIinfo.m_Button_Share.SetActive(false);
            }
        }
    }

    void OnShowTip(GameObject go, bool bIsPress)
    {
        // Shows the rate background while the press lasts and hides it on release.
        m_UIinfo.m_Sprite_HeroRateBG.gameObject.SetActive(bIsPress);
    }

    private void OnShare(GameObject go)
    {

        GameAllEx.Instance.GetShareText(30005, nCurHeroID, 0);
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
        Paly();
    }

    public void Paly()
    {
        // Effect 1 is only requested while effObj does not exist, so after Close destroys it each
        // queued hero gets it again.
        CreatEffect();
        ShowUI();
        
        EffUtil.FilterLowPerfomanceObj(m_UIinfo.m_GameObject_Effect);
        EffUtil.FilterLowPerfomanceObj(m_UIinfo.m_GameObject_Bg);
        // The rate sprite and share button stay hidden here; PlayShowModel turns them on at the
        // end of the sequence.
        m_UIinfo.m_Sprite_HeroRate.gameObject.SetActive(false);
        ShowShareBtn(false);

    }

    public void AddShowOver(OnShowOver e)
    {
        onShowOver += e;
    }

    public void DecShowOver(OnShowOver e)
    {
        onShowOver -= e;
    }

    //界面在关闭的时候播放忽略其他的
    public override void DeActive()
    {
        // While entries are queued the panel stays open: the first entry's hero and flag replace
        // the current ones, Paly replays the sequence, then the entry is removed. Only an empty
        // list reaches base.DeActive. Memory cleanup runs first in both cases.
        Mgr.UI.GCMemory();

        if (m_HeroGetInfoList.Count > 0)
        {
            if (m_HeroGetInfoList.Count > 0)
            {
                nCurHeroID = m_HeroGetInfoList[0].m_nHeroID;
                NewHero = m_HeroGetInfoList[0].m_bIsNewHero;
                Paly();
            }
            else
            {
                base.DeActive();
            }
            m_HeroGetInfoList.RemoveAt(0);
        }
        else
        {
            base.DeActive();
        }

    }

    public void Close()
    {
        // Model and effects are destroyed and nulled before DeActive so that, if DeActive moves on
        // to a queued hero, CreatModel and CreatEffect build fresh ones for it.
        if (null != m_model)
        {
            GameObject.Destroy(m_model);
            m_model = null;
        }

        if (effObj != null)
        {
            GameObject.Destroy(effObj);
            effObj = null;
        }

        if (effObj2 != null)
        {
            GameObject.Destroy(effObj2);
            effObj2 = null;
        }

        // NewHero is cleared before DeActive, so a queued hero that DeActive moves on to keeps the
        // flag it sets for ShowSoulTxt.
        NewHero = false;

        DeActive();

        // The resource bar closed in ShowUI is brought back after every Close, even when the panel
        // replays for a queued hero.
        Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true);
    }

    public void OnBtnClose(GameObject go)
    {
        // On mobile builds, when GetAdustState(5) is still "0" and the hero ID is 8, the token is
        // sent and state 5 set to "1", so this branch stops matching while that state holds.
        if (SdkConector.g_useAndroidAndIos && SdkConector.GetAdustState(5).Equals("0") && nCurHeroID == 8) 
        {
            Debug.LogWarning("---------------Enter: GetHero: Vancis nCurHeroID: " + nCurHeroID);
            SdkConector.SdkAdjustKeyEvent(SdkConector.adjustToken5);
            SdkConector.SetAdustState(5, "1");
        }
        // Only while the luck draw panel is open are the onShowOver subscribers notified and the
        // close button hidden before closing.
        if (Mgr.UI.GetPanel<UI_HeroLuckDraw>(FrameID.FRAME_BAR).actived)
        {
            if (onShowOver != null)
            {
                onShowOver();
            }
            m_UIinfo.m_Button_Close.SetActive(false);
        }

        Close();
    }

    void PlayEffStart1(UnityEngine.Object obj)
    {
        if (obj == null)
            return;
        // Instantiated at the effect anchor, then parented under light1 with zero local position
        // and unit scale so it sits on that sprite; ChangeRenderQueue orders its rendering against
        // light1.
        effObj = UnityEngine.Object.Instantiate(obj, m_UIinfo.m_GameObject_Effect.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effObj, m_UIinfo.m_Sprite_light1);
        effObj.transform.parent = m_UIinfo.m_Sprite_light1.transform;
        effObj.transform.localPosition = Vector3.zero;
        effObj.transform.localScale = Vector3.one;
    }

    void PlayEffStart2(UnityEngine.Object obj)
    {
        if (obj == null)
            return;
        effObj2 = UnityEngine.Object.Instantiate(obj, m_UIinfo.m_GameObject_Effect.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effObj2, m_UIinfo.m_Sprite_light2);
        effObj2.transform.parent = m_UIinfo.m_Sprite_light2.transform;
        effObj2.transform.localPosition = Vector3.zero;
        effObj2.transform.localScale = Vector3.one;
    }

    void PlayEffStart3(UnityEngine.Object obj)
    {
        if (obj == null)
            return;
        // localPosition is not reset here, so after parenting, which keeps world position, this
        // effect stays where m_GameObject_Effect is rather than at light3's origin.
        effObj3 = UnityEngine.Object.Instantiate(obj, m_UIinfo.m_GameObject_Effect.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(effObj3, m_UIinfo.m_Sprite_light3);
        effObj3.transform.parent = m_UIinfo.m_Sprite_light3.transform;
        effObj3.transform.localScale = Vector3.one;
    }

    void CreatEffect()
    {
        if (effObj == null)
        {
            // The load is asynchronous; PlayEffStart1 receives the asset, or null, which it
            // ignores.
            Game.ResourceManager.Instance.AddTaskLoad(strEffect, PlayEffStart1);
        }
    }

    public void BlackScreen(bool isblack)
    {
        // With isblack true the overlay fades from its current alpha to 0 over one second; with
        // false it is set fully opaque. Either way OnAlphaOver is attached to the TweenAlpha's
        // onFinished so the overlay hides once a fade ends.
        m_UIinfo.m_BlackAlpha.gameObject.SetActive(isblack);
        if (isblack)
            TweenAlpha.Begin(m_UIinfo.m_BlackAlpha.gameObject, 1f, 0).PlayForward();
        else
            m_UIinfo.m_BlackAlpha.alpha = 1f;
        EventDelegate.Add(m_UIinfo.m_BlackAlpha.gameObject.GetComponent<TweenAlpha>().onFinished, OnAlphaOver);
    }

    void OnAlphaOver()
    {
        m_UIinfo.m_BlackAlpha.gameObject.SetActive(false);
    }
    public void ShowUI()
    {
        // Close button and background ring stay hidden until PlayShowModel reaches them.
        m_UIinfo.m_Button_Close.SetActive(false);
        m_UIinfo.m_GameObject_BgRing.SetActive(false);

        if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(nCurHeroID))
        {
            // Quality comes from the hero's SystemData entry but is replaced by HeroAdd's
            // m_QualityLv when that row exists; integer division keeps the tens digit, so quality
            // 35 gives "common_guangquan3".
            nCurQuality = UnitySystemConf.SystemData.m_heroInfos[nCurHeroID].m_heroQuality;

            CData_HeroAdd_Element info = CData_HeroAdd.GetInstance().GetValue_ByID(nCurHeroID);
            if (!info.GetError())
            {
                nCurQuality = info.m_QualityLv;
            }

            strEffect4 = "common_guangquan" + nCurQuality / 10;
        }

        //设置背景
        CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID);
        m_UIinfo.m_Sprite_Bg.spriteName = element.m_GetHeroBG;

        // The resource bar stays closed for the whole sequence; Close reopens it.
        Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
        
        //档模型资源准备好了之后播放出场动画
        Mgr.Instance.StartCoroutine(PlayShowModel());

        // effObj3 survives Close, so later queued heroes skip this load.
        if (effObj3 == null)
        {
            Game.ResourceManager.Instance.AddTaskLoad(strEffect3, PlayEffStart3);
        }
        m_UIinfo.m_GameObject_Title.SetActive(true);
        m_UIinfo.m_GameObject_heroinfo.SetActive(false);
        CData_AttributeName_Element nameinfo = DataHelper.GetValue_ByIndex_AttributeName("UIHeroGetTitle");
        if (!nameinfo.GetError())
        {
            // Both title labels get the same text, the UIHeroGetTitle prefix followed by the hero
            // name; on a lookup error they keep their previous text.
            m_UIinfo.m_Label_Title1.text = nameinfo.m_Name + CData_Hero.GetInstance().GetValue_ByID(nCurHeroID).m_Name.ToString();
            m_UIinfo.m_Label_Title2.text = nameinfo.m_Name + CData_Hero.GetInstance().GetValue_ByID(nCurHeroID).m_Name.ToString();
        }

        // Soul tip and black overlay start hidden; ShowSoulTxt decides later whether the tip
        // appears.
        m_UIinfo.m_Label_changesoultip.gameObject.SetActive(false);
        m_UIinfo.m_BlackAlpha.gameObject.SetActive(false);
        PlayHeroTitle();
    }

    public void ShowSoulTxt()
    {
        CData_AttributeName_Element info = DataHelper.GetValue_ByIndex_AttributeName("UIHeroGetChangeSoulTip");
        // HeroAdd's m_CostItemID1 picks the item whose name replaces "%s", while m_Remedy replaces
        // "%d"; the text is rewritten only when all three lookups succeed, otherwise the label
        // keeps its old text.
        CData_HeroAdd_Element Heroinfo = CData_HeroAdd.GetInstance().GetValue_ByID(nCurHeroID);
        CData_Item_Element Iteminfo = CData_Item.GetInstance().GetValue_ByItemID(Heroinfo.m_CostItemID1);
        if (!info.GetError() && !Heroinfo.GetError() && !Iteminfo.GetError())
        {
            m_UIinfo.m_Label_changesoultip.text = info.m_Name.Replace("%d", Heroinfo.m_Remedy.ToString()).Replace("%s", Iteminfo.m_ItemName);
        }

        //新将不显示英雄转灵魂时
        m_UIinfo.m_Label_changesoultip.gameObject.SetActive(!NewHero);


        // The scale tween restarts from its beginning so each replay for a queued hero animates
        // again.
        if (m_UIinfo.m_Label_changesoultip.gameObject.activeSelf)
        {
            TweenScale tween = m_UIinfo.m_Label_changesoultip.GetComponent<TweenScale>();
            tween.ResetToBeginning();
            tween.PlayForward();
        }
    }

    public void ShowHeroText()
    {
        m_UIinfo.m_GameObject_heroinfo.SetActive(true);
        // Tweens are reset before playing so the info panel slides in again on every replay.
        TweenPosition tween = m_UIinfo.m_GameObject_heroinfo.GetComponent<TweenPosition>();
        if (tween != null)
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }
        m_UIinfo.m_Label_heroinfo.text = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID).m_HeroStory.ToString();
        m_UIinfo.m_Label_heroNameinfo.text = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID).m_Name.ToString();

        // Sprite name is "HeroLogoStar" plus the hero's m_StarHeroLogo, so a value of 5 gives
        // "HeroLogoStar5".
        m_UIinfo.m_Sprite_HeroRate.spriteName = "HeroLogoStar" + CData_Hero.GetInstance().GetValue_ByID(nCurHeroID).m_StarHeroLogo;
        m_UIinfo.m_Sprite_HeroRate.gameObject.SetActive(true);
        TweenRotation tweenRotation = m_UIinfo.m_Sprite_HeroRate.GetComponent<TweenRotation>();
        if (tweenRotation != null)
        {
            tweenRotation.ResetToBeginning();
            tweenRotation.PlayForward();
        }

        TweenScale tweenScale = m_UIinfo.m_Sprite_HeroRate.GetComponent<TweenScale>();
        if (tweenScale != null)
        {
            tweenScale.ResetToBeginning();
            tweenScale.PlayForward();
        }


    }

    public void PlayHeroTitle()
    {
        TweenScale tween = m_UIinfo.m_GameObject_Title.GetComponent<TweenScale>();
        if (tween != null)
        {
            tween.ResetToBeginning();
            tween.PlayForward();
        }
    }

    public IEnumerator PlayShowModel()
    {
        // Hides a ring left from the previous hero; CreateQualityEffect reactivates or replaces it
        // once the new ring loads.
        if(m_effect_quality)
        {
            m_effect_quality.SetActive(false);
        }

        //等待模型资源加载
        yield return new WaitForSeconds(0.5f);

        // Timeline from the coroutine start: sound at 0.5 s, model and ring requested at 1.7 s,
        // and at 2.2 s the soul tip, close button, share button and hero text appear.
        CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID);
        if (!element.GetError())
        {
            MusicPlayer.StartPlayMusic(element.m_HeroGetSound, false, 1f);
        }

        //延迟等待模型和法宝的渐显
        yield return new WaitForSeconds(1.2f);
            
        ShowModel();

        m_UIinfo.m_GameObject_BgRing.SetActive(true);
        yield return new WaitForSeconds(0.5f);

        ShowSoulTxt();
        m_UIinfo.m_Button_Close.SetActive(true);
        ShowShareBtn(true);

        ShowHeroText();

        // The second light effect is requested only when effObj2 already exists and ShowUI has set
        // strEffect4.
        if (effObj2 != null && !string.IsNullOrEmpty(strEffect4))     //同时播放光效
        {
            Game.ResourceManager.Instance.AddTaskLoad(strEffect4, PlayEffStart2);
        }
    }

    void RotateModel(GameObject go, Vector2 delta)
    {
        // Only horizontal drag counts; the model turns about its Y axis by the negative of
        // delta.x, and the call is ignored while the hero is unknown or no model exists.
        if (delta.x != 0)
        {
            if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(nCurHeroID))
            {
                return;
            }
            GameObject obj = m_model;
            if (!obj)
            {
                return;
            }
            obj.transform.Rotate(0, -delta.x , 0);
        }
    }

    public void ShowModel()
    {
        CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID);
        if (element.GetError())
        {
            return;
        }

        // Model and ring load separately, and each callback checks its own state.
        Game.ResourceManager.Instance.AddTaskLoad(element.m_UnitName,CreatModel);

        // Same name rule as strEffect4 in ShowUI, so quality 35 requests "common_guangquan3".
        string strEffect = "common_guangquan" + nCurQuality / 10;
        Game.ResourceManager.Instance.AddTaskLoad(strEffect, CreateQualityEffect);
    }

    void CreateQualityEffect(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        // Recomputing the name from the current quality drops a load that finishes after the
        // quality changed, such as a ring requested for an earlier queued hero.
        string strEffect = "common_guangquan" + nCurQuality / 10;

        if (strEffect != obj.name)
        {
            return;
        }

        // An existing ring with the same name is just reactivated; one with another name is
        // destroyed and replaced.
        if (m_effect_quality)        //先检查是不是已经创建好了
        {
            m_effect_quality.SetActive(true);
            if (m_effect_quality.name != strEffect)
            {
                GameObject.Destroy(m_effect_quality);
                m_effect_quality = null;
            }
            else
            {
                return;
            }
        }

        if (obj == null)
        {
            return;
        }

        // Created at the hero anchor tilted -15 degrees around X, then parented and placed 6 units
        // below the anchor.
        m_effect_quality = GameObject.Instantiate(obj, m_UIinfo.m_GameObject_HeroPos.transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;

        m_effect_quality.transform.parent = m_UIinfo.m_GameObject_HeroPos.transform;
        m_effect_quality.transform.localPosition = new Vector3(0,-6,0);

        ChangeRenderQueue.SetGoBeforeTarget(m_effect_quality, m_UIinfo.m_Sprite_Bg);
    }

    void CreatModel(UnityEngine.Object obj)
    {
        CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(nCurHeroID);
        if (element.GetError())
        {
            return;
        }
        // Only one model exists at a time; a load that arrives while m_model is set is ignored.
        if (m_model == null)
        {
            float modelcicun = element.m_GetHeroModelcicun;

            if (obj == null)
                return;
            // Dragging the rotate label turns the model only once a model has been built.
            UIEventListener.Get(m_UIinfo.m_Label_RotateModel.gameObject).onDrag = RotateModel;
            Vector3 vEuler = new Vector3(0, element.m_GetHeroModel360, 0);
            // Spawned far away at (10000, 10000, 0) with the configured Y rotation, then scaled by
            // m_GetHeroModelcicun and moved to the hero anchor's origin.
            m_model = UnityEngine.Object.Instantiate(obj, new Vector3(10000, 10000, 0), Quaternion.Euler(vEuler)) as GameObject;

            m_model.transform.localScale = Vector3.one * modelcicun;

            m_model.transform.parent = m_UIinfo.m_GameObject_HeroPos.transform;
            m_model.transform.localPosition = Vector3.zero;

            // With a "specialidle" clip the model plays it once, then a looping idle is queued:
            // "city_idle" if present, otherwise "fight_idle", skipped if neither exists. Without
            // "specialidle" no clip is started here.
            AnimationState state = m_model.animation["specialidle"];
            if(state)
            {
                m_model.animation.Stop();
                state.wrapMode = WrapMode.Once;
                m_model.animation.Play("specialidle");

                string idleName = string.Empty;
                idleName = "city_idle";
                bool hasAni = false;
                foreach (AnimationState s in m_model.animation)
                {
                    if (s.name == idleName)
                    {
                        hasAni = true;
                        break;
                    }
                }
                if (!hasAni)
                {
                    idleName = "fight_idle";
                }
                AnimationState idle = m_model.animation[idleName];
                if(idle)
                {
                    idle.wrapMode = WrapMode.Loop;
                    m_model.animation.PlayQueued(idleName);
                }
            }
           

            m_model.name = element.m_Name + element.m_UnitName;

            // GetComponentsInChildren includes the root, so the whole hierarchy moves to the
            // GameUI layer.
            Transform[] AllChild = m_model.GetComponentsInChildren<Transform>();
            foreach (Transform t in AllChild)
            {
                t.gameObject.layer = (int)GameLayer.GameUI;
            }
        }
    }
}
