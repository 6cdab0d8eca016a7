/*
 * Fills a monster head widget from the monster and monster-model tables: the head picture with an
 * atlas chosen by the picture name, the level label and a quality frame. The widget component is
 * found on the first call. The two-argument overload can hide the HP bar but never shows it.
 */
using System;
using UnityEngine;

public class UIMonsterhead : MonoBehaviour
{
	[HideInInspector]
	public UI_MonsterHeadUI m_UIInfo;

	public int m_MonsterID;

	private CData_Monster_Element m_eMonsterElement;

	private CData_MonsterModle_Element m_eMonsterModelElement;

	private void Awake()
	{
		
	}

	public void SetIcon(int monsterID)
	{
		m_MonsterID = monsterID;
		if (!this.m_UIInfo)
		{
            m_UIInfo = GetComponent<UI_MonsterHeadUI>();
		}
		this.m_eMonsterElement = CData_Monster.GetInstance().GetValue_ByID(monsterID);
		this.m_eMonsterModelElement = CData_MonsterModle.GetInstance().GetValue_ByModleID(this.m_eMonsterElement.m_ModleID);
		// Both lookups run before this check; if either fails, nothing on the widget changes.
		if (this.m_eMonsterElement.GetError() || this.m_eMonsterModelElement.GetError())
		{
			ILog.WarnFormat("error---cannot find id=<{0}> monster", new object[] { monsterID });
			return;
		}
		string panelName = string.Empty;
		// The "mon_" test runs first, so a name containing both substrings uses the Icon6 atlas.
		if (this.m_eMonsterModelElement.m_HeadPic.Contains("mon_"))
		{
			panelName = "newUIsource_Icon6";
		}
		else if (this.m_eMonsterModelElement.m_HeadPic.Contains("HeroHead"))
		{
			panelName = "newUIsource_Icon4";
		}
		foreach (UIAtlas atlas in Mgr.UI.CommAtlas.m_IconAtlas.Values)
		{
			if (atlas != null)
			{
				if (atlas.name == panelName)
				{
					this.m_UIInfo.m_Monster_HeadIcon.atlas = atlas;
					break;
				}
			}
		}
		this.m_UIInfo.m_Monster_HeadIcon.spriteName = this.m_eMonsterModelElement.m_HeadPic;
		this.m_UIInfo.m_Label_lv.text = this.m_eMonsterElement.m_Level.ToString();
		this.m_UIInfo.m_Sprite_quality.spriteName = "role_kuang_" + this.m_eMonsterElement.m_MonsterQuality;
	}

	public void SetIcon(int monsterID, bool showHp)
	{
		m_MonsterID = monsterID;
		this.SetIcon(monsterID);
		if (!showHp)
		{
			NGUITools.SetActive(this.m_UIInfo.m_HP.gameObject, false);
		}
	}
}
