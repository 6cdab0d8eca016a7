/*
 * Plays a short unlock banner for the world map's current pass, placed on a game object that is
 * passed in at activation. RefreshView fills the act number and name from the story and world
 * config, plays the tweens in the show group and loads a background effect. Update counts up to a
 * fixed hold time, then plays the off group and turns the 2D UI camera back on. When the longest
 * off tween finishes, DestroyTempGo destroys the passed object, closes the panel and re-enables
 * the map trigger.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using Game;

/// <summary>
/// 副本解锁表现(筹备中)
/// </summary>
class UIEctypeUnlockShow : UIBasePanel
{
    public UI_EctypeActUnlockShowUI m_UIInfo;
    private bool _beShow;
    private float _curTime;
    /// <summary>
    /// Seconds the banner stays up before the closing animation starts.
    /// </summary>
    private float _keepTime = 5;
    private UITweener[] _tweens;
    private GameObject _tempGo;
    /// <summary>
    /// Set when closing begins and cleared by the first DestroyTempGo call.
    /// </summary>
    private bool _beClosing;
    string _effectNameBg = "EctypeActUnlockBG";
    private List<GameObject> _effectPool = new List<GameObject>();

    /// <summary>
    /// These values are matched against each tweener's group number: show is 0 and off is 1.
    /// </summary>
    enum Onoff
    {
        show,
        off,
    }

    public UIEctypeUnlockShow(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower) { }

    public override void Active(object arg)
    {
        _tempGo = (GameObject)arg;
        base.Active(arg);
    }

    public override void DeActive()
    {
        base.DeActive();

        foreach (var item in _effectPool)
        {
            UnityEngine.Object.Destroy(item);
        }
        _effectPool.Clear();
    }

    protected override void InitView()
    {
        m_UIInfo = FrameObj.GetComponent<UI_EctypeActUnlockShowUI>();
        // Passing true also collects tweeners on inactive children; all of them are disabled so
        // none plays until a group is started.
        _tweens = m_UIInfo.GetComponentsInChildren<UITweener>(true);
        foreach (var item in _tweens)
        {
            item.enabled = false;
        }
        base.InitView();
    }

	protected override void ActiveComplete()
	{
		base.ActiveComplete ();
	}

    public override void RefreshView()
    {
        base.RefreshView();

        InitShowData();
        PlayAnimation((int)Onoff.show);

        ShowBgEffect();
    }

    public override void Update()
    {
	    base.Update ();
        RefreshTime();
    }

    private void InitShowData()
    {
        _beShow = true;
        _curTime = 0;

        if (_tempGo)
        {
            m_UIInfo.transform.position = _tempGo.transform.position;
        }

        int id = Mgr.Prop.WorldMap.m_passID;
        var storyEle = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(id);
        // The story row for the pass ID supplies the world row ID, and that row holds the
        // displayed texts.
        var wordEle = CData_EctypeWorldCfg.GetInstance().GetValue_ByID(storyEle.m_EctypeGID);

        m_UIInfo.m_Label_ActNum.text = wordEle.m_EctypeFlagName;
        m_UIInfo.m_Label_ActName.text = wordEle.m_EctypeActOpenShow;
    }

    private void ShowBgEffect()
    {
        Game.ResourceManager.Instance.TryGetResObj(_effectNameBg, CreateBgEffect,null,true,true,ResMgr.Resource.UFResUseType.Prefab_GeneralArt);
    }

    private void CreateBgEffect(UnityEngine.Object obj)
    {
        // The load can complete after the panel has closed; in that case, or when nothing loaded,
        // no effect is created.
        if (!obj || !Actived)
            return;

        GameObject ef = UnityEngine.Object.Instantiate(obj, m_UIInfo.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(ef, m_UIInfo.m_bg_black);
        _effectPool.Add(ef);
    }

    private void PlayAnimation(int animGroup)
    {
        float curTime = 0;
        UITweener tempTween = null;
        foreach (var item in _tweens)
        {
            if (item.tweenGroup == animGroup)
            {
                item.SetStartToCurrentValue();
                item.ResetToBeginning();

                item.PlayForward();

                // For the off group only, the tween that ends last (delay plus duration) is kept.
                // With one tween at 0.2 delay and 0.3 duration and another at 0 delay and 0.4
                // duration, the first wins at 0.5 seconds. If no tween is in the off group, no
                // finish callback is set.
                if (animGroup == (int)Onoff.off && curTime < item.duration + item.delay)
                {
                    curTime = item.duration + item.delay;
                    tempTween = item;
                }
            }
            else
            {
                // Tweens outside the requested group are stopped so the show and off animations
                // never run together.
                if (item.enabled)
                {
                    item.enabled = false;
                }
            }
        }

        if (tempTween)
        {
            tempTween.SetOnFinished(DestroyTempGo);
        }
    }

    private void RefreshTime()
    {
        if (!_beShow)
            return;

        _curTime += Time.deltaTime;
        if (_curTime > _keepTime)
        {
            _beShow = false;
            _beClosing = true;
            PlayAnimation((int)Onoff.off);

            // The camera is restored and the leader's title object removed when the closing
            // animation starts, not when it ends.
            Mgr.UI.Root.ui_2D_Camera.SetActive(true);

            MapFrame map = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
            map.m_Leader.DeleteTitleObj();
        }
    }

    private void DestroyTempGo()
    {
        // Guarding on _beClosing makes repeated finish callbacks do nothing after the first cleanup.
        if (_beClosing)
        {
            _beClosing = false;
            if (_tempGo)
            {
                UnityEngine.Object.Destroy(_tempGo);
            }
            _tempGo = null;
            DeActive();

            MapFrame map = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
            map.OnSetTrigger(true);
        }
    }
}
