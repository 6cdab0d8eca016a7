/*
 * Holds one GameObject reference, with no code here to set it, so it comes from Unity
 * serialization or other code.
 */
using UnityEngine;
public class UI_BarPrefabUI : MonoBehaviour {
	public GameObject m_UI_BarPrefab;
}
