/*
 * Holds five references with no lookup code, so they come from Unity serialization or from other
 * code.
 */
using UnityEngine;
public class UI_BattleComboBarUI : MonoBehaviour {
	public GameObject m_UI_BattleComboBar;
	public GameObject m_uipos;
	public UISlider m_ProgressBar;
	public UISprite m_Background;
	public UISprite m_Foreground;
}
