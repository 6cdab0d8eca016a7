/*
 * Caches three nodes when InitView runs: the m_uipos root, the sprite under its ProgressBar and
 * the m_MonHeadPos node. A missing path makes the lookup throw.
 */
using UnityEngine;

public class UI_Battle_crane_comboUI : UIScriptInfo
{
    public GameObject m_uipos;
    public UISprite m_Foreground;
    public GameObject m_MonHeadPos;

    public override void InitView()
    {
        if (gameObject == null)
        {
            return;
        }
        m_uipos = gameObject.transform.FindChild("m_uipos").gameObject;
        m_Foreground = gameObject.transform.FindChild("m_uipos/ProgressBar/m_Foreground").GetComponent<UISprite>();
        m_MonHeadPos = gameObject.transform.FindChild("m_uipos/m_MonHeadPos").gameObject;
    }
}
