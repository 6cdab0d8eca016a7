/*
 * Wires this button's click to the scene's WorldMap OnMapEnter handler, passing the button's own
 * GameObject as the single argument, then refreshes the look once: the child Background sprite
 * turns white only when the chapter level is at or below SystemGlobal.m_LvLimit, otherwise its
 * colour is left unchanged.
 */
using UnityEngine;

/// <summary>
/// 地图章节按钮，点击后进入地图
/// </summary>
public class MapButton : MonoBehaviour
{

    #region 变量定义
    public int m_ChapterLV;
    UISprite m_Sprite;

    #endregion



    #region 函数定义


    // Use this for initialization
    void Start()
    {
        OnInitWorldMap();
    }

    /// <summary>
    /// 初始化进入按钮.
    /// </summary>
    void OnInitWorldMap()
    {
        UIButton button = GetComponent<UIButton>();
        WorldMap worldMap = (WorldMap)GameObject.FindObjectOfType(typeof(WorldMap));
        EventDelegate worldMapEnter = new EventDelegate(worldMap, "OnMapEnter");
        worldMapEnter.parameters[0].obj = gameObject;
        button.onClick.Add(worldMapEnter);
        OnMapButtonState();
    }
    /// <summary>
    /// 刷新按钮状态(进入，灰色不能进入)
    /// </summary>
    void OnMapButtonState()
    {
        m_Sprite = transform.FindChild("Background").GetComponent<UISprite>();

        if (m_ChapterLV <= SystemGlobal.m_LvLimit)
        {
            m_Sprite.color = Color.white;
        }
    }
    #endregion
}
