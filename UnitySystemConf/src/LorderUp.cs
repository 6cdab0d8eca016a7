/*
 * Shows a level-up panel for the player's command level, driven through the static instance. Creat
 * builds the panel once from the prefab pool under the UI root. It fills the title name, the title
 * picture and up to four attribute rows from the lord data row for SystemData.m_ucCommandLv, then
 * reloads a particle effect anchored on the next-title sprite. Update, called each frame by its
 * owner, keeps the confirm button unclickable for the first 2 seconds. Close destroys the panel
 * and resets the timer and bIsShow, so the next Creat rebuilds it.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game;

public class LorderUp  {

	public static LorderUp m_LorderUp;
    public static LorderUp Instance()
    {
		if(m_LorderUp == null)
		{
			m_LorderUp = new LorderUp();
		}
		return m_LorderUp;
    }
    public GameObject UI_PlayerLoderUp;
    public UI_PlayerLoderUpUI m_PlayerLoderUpInfo;
    public Transform m_effectpostitle;
    public GameAllEx m_GameAllEx;
    float m_durTime = 0;
    public bool bIsShow = false;
    private GameObject EffectObj;
    
    public List<GameObject> m_effect = new List<GameObject>();
    private string strEffect = "common_ui_pvpmorehero_RewardShow";
    public void Creat()
    {
        // Unity's bool conversion treats a destroyed object as false, so after Close the panel is
        // rebuilt, while a panel that is still open only gets its effect replayed.
        if (false == UI_PlayerLoderUp)
        {
            m_GameAllEx = GameAllEx.Instance;
            UI_PlayerLoderUp = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_PlayerLoderUp, Mgr.UI.Root.gameObject);
            UI_PlayerLoderUp.SetActive(true);
            m_PlayerLoderUpInfo = UI_PlayerLoderUp.GetComponent<UI_PlayerLoderUpUI>();
            Show();
            // Resetting after Show starts the 2-second confirm lockout that Update enforces from
            // the moment the panel is built.
            m_durTime = 0;
        }
        bIsShow = true;
        PlayEffect();
    }
    private void ShowEffect()
    {
        m_effect.Clear();
    }
    private void PlayEffect()
    {
        // Removes any effect from an earlier Creat so that repeated calls do not stack effects;
        // the new one is loaded asynchronously and created in PlayEffStart1.
        UnityEngine.Object.Destroy(EffectObj);
		EffectObj = null;
		if(EffectObj == null)
		{
			ResourceManager.Instance.AddTaskLoad(strEffect,PlayEffStart1);
			
		}
    }
    private void PlayEffStart1(UnityEngine.Object obj)
    {
        // The cast makes the comparison use Unity's null check, which also catches destroyed
        // objects.
        if ((UnityEngine.Object)null == obj)
        {
            ILog.Debug("Load Model " + strEffect + " failed!");
            return;
        }
		// The effect is spawned at the next-title sprite's world position.
		EffectObj = UnityEngine.Object.Instantiate(obj, m_PlayerLoderUpInfo.m_Sprite_TitlePicNext.transform.position, Quaternion.identity) as GameObject;
		ChangeRenderQueue.SetGoBeforeTarget(EffectObj, m_PlayerLoderUpInfo.m_Sprite_TitlePicNext);		
        // Parenting to the sprite makes the effect follow it and be destroyed along with the panel
        // in Close.
        EffectObj.transform.parent = m_PlayerLoderUpInfo.m_Sprite_TitlePicNext.transform;
    }
    public void Show()
    {
        CData_Lords_Element lordData = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv);
        
        m_PlayerLoderUpInfo.m_Label_titleNext.text = lordData.m_LordName;
        m_PlayerLoderUpInfo.m_Sprite_TitlePicNext.spriteName = lordData.m_LordNamePic;
        ShowAttlist();
        // Assigning onClick rather than adding to it leaves exactly one Close handler even if Show
        // runs again.
        UIEventListener.Get(m_PlayerLoderUpInfo.m_Button_Confirm).onClick = Close;
    }
    public void Close(GameObject go)
    {
        m_durTime = 0;
        bIsShow = false;
        UnityEngine.Object.Destroy(UI_PlayerLoderUp);
    }
    

    public void ShowAttlist()
    {
        // ShowEffect only empties m_effect.
        ShowEffect();
        CData_Lords_Element element = CData_Lords.GetInstance().GetValue_ByLordLv(UnitySystemConf.SystemData.m_ucCommandLv);
        // With no data row, the labels keep whatever text and visibility they had before.
        if (element == null) return;
        int iLength = element.m_EnumAttr.Length;
        int iCount = 0;
        for (int i = 0; i < iLength; i++)
        {
            // Only attributes with non-zero values fill a slot, in enum order, and after the
            // fourth the rest are ignored. For example, if indices 2 and 5 are non-zero, they fill
            // slots 0 and 1 and slots 2 and 3 are hidden.
            if (element.GetEnumAttr(i) != 0)
            {
                iCount++;
                // The enum member name with its first three characters removed is the key used to
                // look up the attribute's display name.
                string att = ((CData_Lords_Element.emAttr)i).ToString().Substring(3);
                string strName = DataHelper.GetValue_ByIndex_AttributeName(att).m_Name;
                string strValue = "+"+element.GetEnumAttr(i).ToString();
                switch (iCount)
                { 
                    case 1:
                        m_PlayerLoderUpInfo.m_Label_AttText0.text = strName;
                        m_PlayerLoderUpInfo.m_Label_NextValue0.text = strValue;
                        break;
                    case 2:
                        m_PlayerLoderUpInfo.m_Label_AttText1.text = strName;
                        m_PlayerLoderUpInfo.m_Label_NextValue1.text = strValue;
                        break;
                    case 3:
                        m_PlayerLoderUpInfo.m_Label_AttText2.text = strName;
                        m_PlayerLoderUpInfo.m_Label_NextValue2.text = strValue;
                        break;
                    case 4:
                        m_PlayerLoderUpInfo.m_Label_AttText3.text = strName;
                        m_PlayerLoderUpInfo.m_Label_NextValue3.text = strValue;
                        break;
                    default:
                        break;
                }                
            }
        }
        // Each row is shown only if at least that many attributes were found.
        m_PlayerLoderUpInfo.m_Label_AttText0.gameObject.SetActive(iCount >= 1);
        m_PlayerLoderUpInfo.m_Label_AttText1.gameObject.SetActive(iCount >= 2);
        m_PlayerLoderUpInfo.m_Label_AttText2.gameObject.SetActive(iCount >= 3);
        m_PlayerLoderUpInfo.m_Label_AttText3.gameObject.SetActive(iCount >= 4);

        m_PlayerLoderUpInfo.m_Label_NextValue0.gameObject.SetActive(iCount >= 1);
        m_PlayerLoderUpInfo.m_Label_NextValue1.gameObject.SetActive(iCount >= 2);
        m_PlayerLoderUpInfo.m_Label_NextValue2.gameObject.SetActive(iCount >= 3);
        m_PlayerLoderUpInfo.m_Label_NextValue3.gameObject.SetActive(iCount >= 4);

    }

    public void Update()
    {
        if (null != UI_PlayerLoderUp)
        {
			m_durTime+=Time.deltaTime;
			// The collider is enabled only once more than 2 seconds have passed since the panel
			// was built.
			m_PlayerLoderUpInfo.m_Button_Confirm.collider.enabled = m_durTime>2;
		}
    }
}
