/*
 * Binds the dialog's controls. InitView finds the child m_uipos and the UISprite at
 * m_uipos/m_Sprite_juhua under this object, and UI_GetGemEffPos_Dlg later uses that sprite as the
 * anchor for its effect.
 */
using UnityEngine;
using Game;

/// <summary>
/// UI脚本管理类。
/// 自动生成“不要手动修改”。
/// </summary>
public class UI_GetGemEffPosUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UISprite m_Sprite_juhua;

    public UI_GetGemEffPosUI() : 
            base()
    {
    }

    /// <summary>
    /// 初始化控件，自动生成“不要手动修改”。
    /// </summary>
    public override void InitView()
    {
        if (this.gameObject == null)
        {
            return;
        }
        
        // Both FindChild paths are relative to this object, and the sprite path runs through
        // m_uipos, so both lookups need that child in the prefab.
        m_uipos = this.gameObject.transform.FindChild("m_uipos").gameObject;
        m_Sprite_juhua = this.gameObject.transform.FindChild("m_uipos/m_Sprite_juhua").GetComponent<UISprite>();


        this.InitArray();
        this.InitCloneObj();
    }

        
    private void InitArray()
    { 
        InitArray2();
    }
          
    private void InitArray2()
    { 
    }

    private void InitCloneObj()
    {
    }
}
