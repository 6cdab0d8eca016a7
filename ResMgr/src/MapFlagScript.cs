/*
 * Component holding a map flag's title, progress labels, star sprite and event listener.
 */
using UnityEngine;

public class MapFlagScript : MonoBehaviour {

	public UILabel m_Title;
	public UILabel m_EtProg;
	public UILabel m_StarProg;
	public UISprite m_StarSprite;
	public UIEventListener m_eventListerner;
}
