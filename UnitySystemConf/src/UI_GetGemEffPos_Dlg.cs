/*
 * Shows a visual effect on a dialog. InitView takes the UI_GetGemEffPosUI component from the frame
 * object. Each RefreshView queues an asynchronous load of the effect named in
 * _Effect_heijin_guiji. When the load finishes, PlayEff clones the effect at the m_Sprite_juhua
 * sprite and parents it there, so it moves with that sprite. PlayEff reads m_UIInfo, so InitView
 * must have run before the load completes.
 */
using System;
using UnityEngine;
using Game;

public class UI_GetGemEffPos_Dlg : UIBasePanel
{
    public UI_GetGemEffPosUI m_UIInfo;

    public UI_GetGemEffPos_Dlg(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
        : base(id, resName, impower)
    {
    }

    /// <summary>
    /// 界面激活（显示）。
    /// 自动生成“不要手动修改”。
    /// </summary>
    /// <param name="arg">载入对话框时上下文传入的参数。</param>
    public override void Active(object arg)
    {
        base.Active(arg);
    }

    /// <summary>
    /// 退出界面。
    /// 自动生成“不要手动修改”。
    /// </summary>
    public override void DeActive()
    {
        base.DeActive();
    }

    /// <summary>
    /// 界面激活（显示）完毕后的回调方法。
    /// 自动生成“不要手动修改”。
    /// </summary>
    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    /// <summary>
    /// 界面刷新。
    /// 自动生成“不要手动修改”。
    /// </summary>
    public override void RefreshView()
    {
        base.RefreshView();
        ShowUI();
    }

    /// <summary>
    /// 界面每帧调用刷新。
    /// 自动生成“不要手动修改”。
    /// </summary>
    public override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// 处理屏幕适配。
    /// </summary>
    public override void SetScreenAdapt()
    {
        base.SetScreenAdapt();
    }

    /// <summary>
    /// 初始化对话框。
    /// </summary>
    protected override void InitView()
    {
        base.InitView();

        m_UIInfo = this.FrameObj.GetComponent<UI_GetGemEffPosUI>();

        this.SetScreenAdapt();
    }

    public string _Effect_heijin_guiji = "heijin_guiji";

   
    public UISprite _EffectPos = null;

    void ShowUI()
    {
        // The load is asynchronous; PlayEff runs as the callback and returns early if the asset is
        // null.
        Game.ResourceManager.Instance.AddTaskLoad(_Effect_heijin_guiji, PlayEff);
    }
    void PlayEff(UnityEngine.Object obj)
    {
        if (obj == null)
        {
            return;
        }

        _EffectPos = m_UIInfo.m_Sprite_juhua;
        if (_EffectPos == null)
        {
            return;
        }
        // Spawned at the sprite's world position, then given render queue 5000 and parented under
        // the sprite so it follows it.
        GameObject doneEff = (GameObject)GameObject.Instantiate(obj, _EffectPos.transform.position, Quaternion.identity);
        ChangeRenderQueue.SetTargetRenderQueue(doneEff, 5000);
        doneEff.transform.parent = _EffectPos.transform;
    }
}
