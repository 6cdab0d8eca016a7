/*
 * Component holding a ranking item's challenge button object.
 */
using UnityEngine;

public class UI_PVPRankItem : MonoBehaviour {
	public GameObject m_Button_Challenge1;
	
	void Start(){
	}
	void Update(){
	}
}
