/*
 * Binds the m_uipos node and the sprite under its ProgressBar by paths relative to this object's
 * transform when InitView runs.
 */
using UnityEngine;

public class UI_Battle_breakdown_comboUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UISprite m_Foreground;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Foreground = gameObject.transform.FindChild("m_uipos/ProgressBar/m_Foreground").GetComponent<UISprite>();
    }
}
