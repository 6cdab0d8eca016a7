/*
 * CTalk holds a monster's talk settings: id, font size, lifetime and offset. StoryLineTalk builds
 * one speech bubble from a pooled prefab under the scene object named TalkGB and fills it with the
 * Talk table line for a talk ID and stage. The owner then calls Update each frame with the
 * speaker's position and rotation; this places the bubble and destroys it once its lifetime is
 * spent. TT_GAME uses the battle prefab and TT_CITY the city prefab, and type picks which UI
 * component every later step touches.
 */
using UnityEngine;
  
public class CTalk
{
    public int FontSz
    {
        get { return m_fontSz; }
        set { m_fontSz = value; }
    }

    public int MonID
    {
        get { return m_monID; }
        set { m_monID = value; }
    }

    public float DurTm
    {
        get { return m_durTm; }
        set { m_durTm = value; }
    }

    public Vector3 OffSet
    {
        get { return m_Offset; }
        set { m_Offset = value; }
    }

    

    public CTalk( int monID, int fontSz, float durTm, Vector3 offset )
    {
        FontSz = fontSz;
        MonID = monID;
        m_durTm = durTm;
        m_Offset = offset;
    }

    /// <summary>
    /// Same as the other constructor, with a zero offset.
    /// </summary>
    public CTalk( int monID, int fontSz, float durTm )
    {
        FontSz = fontSz;
        MonID = monID;
        m_durTm = durTm;
        m_Offset = Vector3.zero;
    }

    int m_monID;
    int m_fontSz;
    float m_durTm;
    Vector3 m_Offset;
}

public class StoryLineTalk
{
    public GameObject m_goStoryLineTalk;

    UI_StoryLineTalkUI m_uiStoryLineTalk;
    UI_StoryLineTalk_cityUI m_uiStoryLineCityTalk;  //做城镇的任务两个说话框

    float m_fExistTime;

    int m_lineHeight;
    int m_lineWidth;

    float m_DurTm;
    Vector3 m_OffSet;

    public enum TalkType
    {
        TT_CITY,
        TT_GAME,
    }
    
    /// <summary>
    /// Builds the bubble at once as a stage 1 TT_GAME bubble; the parameterless constructor leaves
    /// building to a later Create and keeps lifetime and offset at zero.
    /// </summary>
    public StoryLineTalk(int talkid, float x, float y, float z, int fontSz, float durTm, Vector3 offset )
    {
        m_fExistTime = 0f;
        m_DurTm = durTm;
        m_OffSet = offset;

        Create(talkid, x, y, z, fontSz);
    }

    public StoryLineTalk()
    {
        m_fExistTime = 0f;
    }

    public void Create(int talkid, float x, float y, float z, int fontSz, int stage = 1, TalkType _type = TalkType.TT_GAME)
    {
        type = _type;
        // Runs only while no bubble exists, so a second Create on a live bubble changes nothing
        // but type.
        if (null == m_goStoryLineTalk)
        {
            //查找场景中的话框父级
            GameObject StoryLineTalkGB = GameObject.Find("TalkGB");

            //说明是战斗说话框
            if (type == TalkType.TT_GAME)
            {
                m_goStoryLineTalk = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_StoryLineTalk, StoryLineTalkGB);
                if (null == m_goStoryLineTalk)
                {
                    return;
                }
                m_uiStoryLineTalk = m_goStoryLineTalk.GetComponent<UI_StoryLineTalkUI>();
            }

            //做城镇的任务两个说话框
            else if (type == TalkType.TT_CITY)
            {
                m_goStoryLineTalk = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_StoryLineTalk_city, StoryLineTalkGB);
                if (null == m_goStoryLineTalk)
                {
                    return;
                }
                m_uiStoryLineCityTalk = m_goStoryLineTalk.GetComponent<UI_StoryLineTalk_cityUI>();
            }


            m_goStoryLineTalk.SetActive(true);
            m_goStoryLineTalk.transform.localScale = new Vector3(0.004f,0.004f,0.004f);

            CData_Talk_Element talk = CData_Talk.GetInstance().GetValue_ByTalkIDAndTalkStage(talkid, stage);

            // Stops here without text, layer or position when the table has no row for this talk
            // ID and stage.
            if (talk.GetError())
                return;

            if (type == TalkType.TT_GAME)
            {
                m_uiStoryLineTalk.m_Label_ChatTest.fontSize = fontSz;
                m_uiStoryLineTalk.m_Label_ChatTest.text = talk.m_TalkString;
                // Refreshes the label so the height read next matches the new text.
                m_uiStoryLineTalk.m_Label_ChatTest.UpdateNGUIText();
                m_lineHeight = m_uiStoryLineTalk.m_Label_ChatTest.height;
                m_lineWidth = m_uiStoryLineTalk.m_Sprite_Storylinetalk.width;

                // The background keeps its width and is 50 taller than the text; a 40-high label
                // gives a 90-high sprite.
                m_uiStoryLineTalk.m_Sprite_Storylinetalk.SetDimensions(m_lineWidth, m_lineHeight + 50);
            }

            else if (type == TalkType.TT_CITY)
            {
                m_uiStoryLineCityTalk.m_Label_ChatTest.fontSize = fontSz;
                m_uiStoryLineCityTalk.m_Label_ChatTest.text = talk.m_TalkString;
                m_uiStoryLineCityTalk.m_Label_ChatTest.UpdateNGUIText();
                m_lineHeight = m_uiStoryLineCityTalk.m_Label_ChatTest.height;
                m_lineWidth = m_uiStoryLineCityTalk.m_Sprite_Storylinetalk.width;

                m_uiStoryLineCityTalk.m_Sprite_Storylinetalk.SetDimensions(m_lineWidth, m_lineHeight + 50);
            }

            int UILayer = 23;
            ComFunc.ChangeLayer(m_goStoryLineTalk, false, UILayer);//把节点设置为指定层 


            SetTalkPos(new Vector3(x, y, z));
        }
    }

    /// <summary>
    /// Puts the bubble at pos, then moves it. Its x comes from its local position carried through
    /// its own transform, while y and z come straight from pos, and the offset is added to all
    /// three. For example, pos (1,2,3) with offset (0,0.5,0) ends at y 2.5 and z 3.
    /// </summary>
    void SetTalkPos(Vector3 pos)
    {
       m_goStoryLineTalk.transform.position = new Vector3(pos.x, pos.y, pos.z);

       if (type == TalkType.TT_GAME)
       {
           m_uiStoryLineTalk.m_Sprite_Storylinetalk.SetDimensions(m_lineWidth, m_lineHeight + 50);
       }

       else if (type == TalkType.TT_CITY)
       {
           m_uiStoryLineCityTalk.m_Sprite_Storylinetalk.SetDimensions(m_lineWidth, m_lineHeight + 50);
       }
       
       Vector3 v = m_goStoryLineTalk.transform.localPosition;
       
       Vector3 targetWorldPos = m_goStoryLineTalk.transform.TransformPoint(v.x, v.y, v.z);
       
       m_goStoryLineTalk.transform.position = 
           new Vector3(targetWorldPos.x + m_OffSet.x, pos.y + m_OffSet.y, pos.z + +m_OffSet.z);
    }

    public void Close()
    {
        if (null != m_goStoryLineTalk)
        {
            m_goStoryLineTalk.SetActive(false);
        }
    }

    /// <summary>
    /// Holds only until the next Update, whose SetTalkPos sets the world position again.
    /// </summary>
    public void ChangeTalkPos( Vector3 v )
    {
        m_goStoryLineTalk.transform.localPosition = v;
    }

    /// <summary>
    /// The field still refers to the destroyed object, but Unity's null test treats it as missing,
    /// so a later Create builds a new bubble.
    /// </summary>
    public void Destroy()
    {
        if (m_goStoryLineTalk)
        {
            GameObject.Destroy(m_goStoryLineTalk);
        }
    }

    public void Update(Vector3 monPos, Quaternion rot)
    {
        SetTalkPos(monPos);
        
        m_goStoryLineTalk.transform.rotation = rot;

        // Time.deltaTime follows Time.timeScale, so the lifetime stops running while time is
        // scaled to zero; a DurTm of 3 at 60 frames a second ends after about 180 calls.
        m_fExistTime += Time.deltaTime;

        if (m_fExistTime >= m_DurTm)
        {
            Destroy();
        }
       
    }


    TalkType type;
}
