/*
 * Shows a skill description in an NGUI tooltip. ShowDes joins the two strings, colouring the
 * second, then SetUIRect resets the tip's position and resizes the background sprite to fit the
 * label. Awake finds both child widgets first.
 */
using UnityEngine;

public class UISkillDesTip : MonoBehaviour
{
    public UISprite m_UIbg;
    public UILabel m_Des1;
  

    public void ShowDes(string s1,string s2)
    {
        m_Des1.text = s1 + "[A16315]" + s2 +"[-]";
        SetUIRect();
    }

    public void SetUIRect()
    {
        transform.localPosition = Vector3.zero;

        // Label's drawn height minus twice its local y offset, so the label's offset is matched by
        // an equal margin on the other side.
        int boxh = (int)(m_Des1.drawingDimensions.w - m_Des1.drawingDimensions.y - 2 * m_Des1.transform.localPosition.y);

        m_UIbg.SetDimensions((int)(m_UIbg.drawingDimensions.z - m_UIbg.drawingDimensions.x),
            (int)(boxh - m_UIbg.drawingDimensions.w));
    }

     void Initialization()
     {
         m_UIbg = this.transform.FindChild("Sprite_bg").GetComponent<UISprite>();
         m_Des1 = m_UIbg.transform.FindChild("Label_skillDes1").GetComponent<UILabel>();
     }
	
    void Awake()
    {

        Initialization();
    
    }
    void Start()
    {
       
    }
}
