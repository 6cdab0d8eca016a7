/*
 * Switches from the world map to the mission view. A map button opens missions only when its
 * chapter level does not exceed the global level limit, and closing a window hides it and shows
 * the missions.
 */
using UnityEngine;


public class WorldMap : MonoBehaviour {

    public GameObject m_MissionObject;
    public void OnMapEnter(GameObject button)
    {
        MapButton mapButton = button.GetComponent<MapButton>();
        if (mapButton.m_ChapterLV > SystemGlobal.m_LvLimit)
        {
            return;
        }
        
        m_MissionObject.SetActive(true);
        this.gameObject.SetActive(false);
    }
    public void OnCloseWindow(GameObject window)
    {
        window.SetActive(false);
        m_MissionObject.SetActive(true);
    }
}
