/*
 * Shows which game system a newly reached player level unlocks, then routes the player onward when
 * the panel closes. The caller activates the frame and calls SetInfo with the level and the source
 * screen. ActiveComplete wires the close button and arms it after one second. SetInfo fills the
 * icon and texts from level config and starts asynchronous loads of two effects, whose callbacks
 * attach them under marker widgets. ClickCloseTip hides the panel, destroys the icon effect and
 * sound object, and, while the tutorial is unfinished, sends the player to the city or reopens a
 * tutorial panel depending on paneltype.
 */
using Game;
using System;
using System.Collections;
using UnityEngine;
using System.Collections.Generic;

class LevelupUnlock : UIBasePanel
{
    public string lvlupunlockEffect = "common_ui_LevelupUnlockIcon";
    private GameObject effectInstance;
    private string lineeffect = "common_ui_LevelupUnlock_Star";
    private GameObject lineEffectObj;
    private string musicname = "Sounds/UI/lvupview";
    private GameObject musicobj;
    private bool cancollidder = false;
	/// <summary>
	/// Any other value, including the 0 set on activation, selects the fallback branch in
	/// ClickCloseTip.
	/// </summary>
	private int paneltype;//1--战斗完成   2--世界地图
    public LevelupUnlock(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    { }

    private UI_LevelupUnlockUI lvlupUnLock
    {
        get { return FrameObj ? FrameObj.GetComponent<UI_LevelupUnlockUI>() : null; }
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
		// This reset runs when activation completes, so SetInfo has to be called after it or the
		// source type it stores is lost.
		paneltype=0;
        UIEventListener.Get(lvlupUnLock.m_Button_Close).onClick = ClickCloseTip;
        // Clicks on the close button are ignored until this coroutine sets cancollidder one second
        // later.
        Mgr.Instance.StartCoroutine(ShowBgClider());
    }

    IEnumerator ShowBgClider()
    {
        yield return new WaitForSeconds(1);
        cancollidder = true;
    }
    public override void Active(System.Object arg)
    {
        base.Active(arg);
    }

    public override void DeActive()
    {
        // Clearing the flag makes each new showing wait its own second again.
        cancollidder = false;
        base.DeActive();
    }
    
    private void ClickCloseTip(GameObject go)
    {
        if (!cancollidder)
            return;
        
        Mgr.UI.DeActive(FrameID.FRAME_LEVELUPUNLOCK);

        if (effectInstance != null)
        {
            UnityEngine.Object.Destroy(effectInstance);
        }
        if (musicobj != null)
        {
            UnityEngine.Object.Destroy(musicobj);
        }
		// Routing only happens during the tutorial; once the guide is finished, the panel just
		// closes.
		if(CTutorial.IsFinishGuide())
		    return;
		if(paneltype==1)
		{
			if(CTutorial.CheckNeedToCity())
			{
				var battlewinFrame1 = Mgr.UI.GetPanel<BattleWinFrame>(FrameID.BATTLEWIN_FRAME);
				battlewinFrame1.GotoMainCity(null);
			}
		}
		else if(paneltype==2)
		{
			if(CTutorial.CheckNeedToCity())
			{
				var mapFrame = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);

				mapFrame.OnEnterCity(null);
			}
		}
		else
		{
			paneltype=0;
			MapFrame framemap=Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
			if(framemap!=null &&framemap.Actived)
			{
				CTutorial.MapOrCityFrameOpenPanel(false);
			}else
			{
				CTutorial.MapOrCityFrameOpenPanel(true);
			}
		}

    }

    public void SetInfo(int lvl, int paneltype)
    {
		this.paneltype=paneltype;
        // Reads the config row for type 1 at the reached level; nothing on the panel changes
        // unless its m_ISView is 1.
        CData_Exp_Element item = CData_Exp.GetInstance().GetValue_BytypeAndLevel(1, lvl);
        if (item.m_ISView == 1)
        {
            TweenAlpha[] childrenAlpha = lvlupUnLock.m_uipos.GetComponents<TweenAlpha>();
            for (int i = 0; i < childrenAlpha.Length; i++)
            {
                childrenAlpha[i].ResetToBeginning();
                childrenAlpha[i].PlayForward();
            }

            // These null checks keep an already loaded effect or a playing sound from being
            // created again when SetInfo runs a second time.
            if (effectInstance == null)
            {
                Game.ResourceManager.Instance.AddTaskLoad(lvlupunlockEffect, GetLvlUpUnlockEffectCallBack);

            }
            if (lineEffectObj == null)
            {
                Game.ResourceManager.Instance.AddTaskLoad(lineeffect, GeLineEffectCallBack);
            }
            if (musicobj == null)
            {
                musicobj=MusicPlayer.StartPlayMusic(musicname);
            }

            lvlupUnLock.m_Sprite_UnlockIcon.spriteName = item.m_UnlockSysIcon1;
            lvlupUnLock.m_Label_UnLockContent.text =
            lvlupUnLock.m_Label_UnLockContentShadow.text = item.m_UnlockSysName1;
            lvlupUnLock.m_Label_UnLockInfo.text = item.m_UnlockSysInfo1;
        }
    }

    void GeLineEffectCallBack(UnityEngine.Object obj)
    {
        if (obj == null) return;
        lineEffectObj = UnityEngine.Object.Instantiate(obj) as GameObject;
        lineEffectObj.transform.parent = lvlupUnLock.m_Sprite_UnlockLineStar.transform;
        lineEffectObj.transform.localPosition = Vector3.zero;
        lineEffectObj.transform.localScale = Vector3.one;
        if (lvlupUnLock && lvlupUnLock.m_Sprite_UnlockLine)
        {
            // The star effect is ordered in front of the line sprite, whereas the icon effect
            // below is ordered behind the icon sprite.
            ChangeRenderQueue.SetGoBeforeTarget(lineEffectObj, lvlupUnLock.m_Sprite_UnlockLine);
        }
        lineEffectObj.SetActive(true);
    }

    private void GetLvlUpUnlockEffectCallBack(UnityEngine.Object obj)
    {
        if (obj == null) return;
        effectInstance = UnityEngine.Object.Instantiate(obj) as GameObject;
        effectInstance.transform.parent = lvlupUnLock.m_IconEffPos.transform;
        effectInstance.transform.localPosition = Vector3.zero;
        effectInstance.transform.localScale = Vector3.one;
        if (lvlupUnLock && lvlupUnLock.m_Sprite_UnlockIcon)
        {
            ChangeRenderQueue.SetGoBehindTarget(effectInstance, lvlupUnLock.m_Sprite_UnlockIcon);
        }
        effectInstance.SetActive(true);
    }

}
