/*
 * Fills a hero head widget and turns a long press on it into opening the hero info panel.
 * SetHeroHead reads the player's owned-hero data and can show an HP bar. SetHeroHeadEx_Simple
 * reads a supplied info record and hides the HP, camp and skill-type parts. PressHeroIcon records
 * a press, and Update then times it and opens the info view once the press has lasted _delayTime
 * with the widget unmoved.
 */
using System;
using UnityEngine;

public class UIherohead : MonoBehaviour
{
	public int m_heroId;

	private bool _bePress;

	private float _pressTime;

	private float _delayTime = 0.3f;

	private Vector3 _curPos = Vector3.zero;

	/// <summary>
	/// Returns the remaining HP fraction when consumeHP is positive, otherwise 0. A hero the player
	/// does not own is drawn black with level 0 and stage 0, which gives the star sprite
	/// "battleUI_star_-1".
	/// </summary>
	public float SetHeroHead(int id, int consumeHP = 0, bool skillType = false, bool showPlayerIcon = false)
	{
		UI_HeroHead2UI component = base.GetComponent<UI_HeroHead2UI>();
		if (!component)
		{
			return 0f;
		}
		m_heroId = id;
		bool isMainHero = id == Data_HeroProperty.MainHeroID;
		CData_Hero_Element value_ByID = CData_Hero.GetInstance().GetValue_ByID(id);
		if (isMainHero && showPlayerIcon)
		{
			StaticMethod.SetPlayHeadPic(component.m_Hero_HeadIcon, UnitySystemConf.SystemData.m_ucHeadID);
		}
		else
		{
			component.m_Hero_HeadIcon.spriteName = value_ByID.m_HeadPic;
		}
		CData_HeroAdd_Element value_ByID2 = CData_HeroAdd.GetInstance().GetValue_ByID(m_heroId);
		// The label shows when the hero has no entry in the add table and its ID is above 2.
		component.m_Label_Jingqingqidai.gameObject.SetActive(value_ByID2.GetError() && id > 2);
		component.m_Sprite_Leader.gameObject.SetActive(id == Data_HeroProperty.MainHeroID);
		// The collider takes the sprite's pixel size, but only when that sprite exists in the
		// current atlas.
		if (component.m_Hero_HeadIcon.atlas != null)
		{
			UISpriteData atlasSprite = component.m_Hero_HeadIcon.GetAtlasSprite();
			if (component.m_Hero_HeadIcon.atlas.spriteList.Contains(atlasSprite))
			{
				base.GetComponent<BoxCollider>().size = new Vector3((float)atlasSprite.width, (float)atlasSprite.height, 0f);
			}
		}
		int stage = 0;
		int quality = 0;
		int level = 0;
		Color color = Color.black;
		if (UnitySystemConf.SystemData.m_heroInfos.ContainsKey(id))
		{
			stage = UnitySystemConf.SystemData.m_heroInfos[id].m_heroStage;
			quality = UnitySystemConf.SystemData.m_heroInfos[id].m_heroQuality;
			level = UnitySystemConf.SystemData.m_heroInfos[id].m_heroLevel;
			color = Color.white;
		}
		component.m_Hero_HeadIcon.color = color;
		component.m_Sprite_StarLv.spriteName = "battleUI_star_" + (stage - 1);
		component.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(quality);
		component.m_Label_lv.text = level.ToString();
		component.m_heroskilltype.spriteName = value_ByID.m_PowerSkillTypePic;
		UILabel m_Label_PowerSkillInfoText = component.m_Label_PowerSkillInfoText;
		m_Label_PowerSkillInfoText.text = value_ByID.m_PowerSkillTypeText;
		m_Label_PowerSkillInfoText.applyGradient = true;
		int[] m_PowerSkillTypeColar = value_ByID.m_PowerSkillTypeColar;
		// The gradient needs exactly six 0-255 values, top RGB then bottom RGB; e.g. 255,128,0
		// becomes (1, 0.502, 0). Any other count logs a warning and returns 0, leaving the
		// remaining parts as they were.
		if (m_PowerSkillTypeColar.Length != 6)
		{
			ILog.WarnFormat("color error,heroId={0}", new object[] { id });
			return 0f;
		}
		m_Label_PowerSkillInfoText.gradientTop = new Color((float)m_PowerSkillTypeColar[0] / 255f, (float)m_PowerSkillTypeColar[1] / 255f, (float)m_PowerSkillTypeColar[2] / 255f);
		m_Label_PowerSkillInfoText.gradientBottom = new Color((float)m_PowerSkillTypeColar[3] / 255f, (float)m_PowerSkillTypeColar[4] / 255f, (float)m_PowerSkillTypeColar[5] / 255f);
		// Camp type 1 uses the dark logo; any other uses the light one.
		string spriteName = (value_ByID.m_CampType != 1) ? ("herologolight_" + value_ByID.m_HeroSing) : ("herologodark_" + value_ByID.m_HeroSing);
		component.m_Sprite_HeroOc.spriteName = spriteName;
		component.m_Sprite_LvS.spriteName = "HeroLogoStar" + value_ByID.m_StarHeroLogo;
		component.m_Sprite_LvMain.gameObject.SetActive(isMainHero);
		component.m_Sprite_LvS.gameObject.SetActive(!isMainHero);
		if (component.m_heroskilltype.gameObject.activeSelf != skillType)
		{
			component.m_heroskilltype.gameObject.SetActive(skillType);
		}
		// e.g. a max HP of 1000 and consumeHP of 250 give 0.75 for both the bar and the return
		// value. This path returns before the press handler is registered.
		if (consumeHP > 0)
		{
			float maxHP = Class_HeroProperty.MaxHP(id);
			float hpFraction = (maxHP - (float)consumeHP) / maxHP;
			component.m_HP.value = hpFraction;
			return hpFraction;
		}
		NGUITools.SetActive(component.m_HP.gameObject, false);
		StaticMethod.PressHeroIcon(base.gameObject, id);
		return 0f;
	}

	public float SetHeroHeadEx_Simple(UnitySystemConf.SystemData.HeroInfo_Simple HeroInfo)
	{
		int heroID = HeroInfo.m_heroID;
        m_heroId = heroID;
		UI_HeroHead2UI component = base.GetComponent<UI_HeroHead2UI>();
		if (!component)
		{
			return 0f;
		}
		CData_Hero_Element value_ByID = CData_Hero.GetInstance().GetValue_ByID(heroID);
		component.m_Hero_HeadIcon.spriteName = value_ByID.m_HeadPic;
		CData_HeroAdd_Element value_ByID2 = CData_HeroAdd.GetInstance().GetValue_ByID(m_heroId);
		component.m_Label_Jingqingqidai.gameObject.SetActive(value_ByID2.GetError() && heroID > 2);
		if (component.m_Hero_HeadIcon.atlas != null)
		{
			UISpriteData atlasSprite = component.m_Hero_HeadIcon.GetAtlasSprite();
			if (component.m_Hero_HeadIcon.atlas.spriteList.Contains(atlasSprite))
			{
				base.GetComponent<BoxCollider>().size = new Vector3((float)atlasSprite.width, (float)atlasSprite.height, 0f);
			}
		}
		int stage = 0;
		int quality = 0;
		int level = 0;
		Color color = Color.black;
		stage = HeroInfo.m_heroStage;
		quality = HeroInfo.m_heroQuality;
		level = HeroInfo.m_heroLevel;
		color = Color.white;
		component.m_Hero_HeadIcon.color = color;
		component.m_Sprite_StarLv.spriteName = "battleUI_star_" + (stage - 1);
		component.m_Sprite_quality.spriteName = StaticMethod.QualityRimName(quality);
		component.m_Label_lv.text = level.ToString();
		component.m_heroskilltype.spriteName = value_ByID.m_PowerSkillTypePic;
		UILabel m_Label_PowerSkillInfoText = component.m_Label_PowerSkillInfoText;
		m_Label_PowerSkillInfoText.text = value_ByID.m_PowerSkillTypeText;
		m_Label_PowerSkillInfoText.applyGradient = true;
		int[] m_PowerSkillTypeColar = value_ByID.m_PowerSkillTypeColar;
		if (m_PowerSkillTypeColar.Length != 6)
		{
			ILog.WarnFormat("color error,heroId={0}", new object[] { heroID });
			return 0f;
		}
		m_Label_PowerSkillInfoText.gradientTop = new Color((float)m_PowerSkillTypeColar[0] / 255f, (float)m_PowerSkillTypeColar[1] / 255f, (float)m_PowerSkillTypeColar[2] / 255f);
		m_Label_PowerSkillInfoText.gradientBottom = new Color((float)m_PowerSkillTypeColar[3] / 255f, (float)m_PowerSkillTypeColar[4] / 255f, (float)m_PowerSkillTypeColar[5] / 255f);
		string spriteName = (value_ByID.m_CampType != 1) ? ("herologolight_" + value_ByID.m_HeroSing) : ("herologodark_" + value_ByID.m_HeroSing);
		component.m_Sprite_HeroOc.spriteName = spriteName;
		component.m_Sprite_HeroOc.gameObject.SetActive(false);
		component.m_Sprite_LvS.spriteName = "HeroLogoStar" + value_ByID.m_StarHeroLogo;
		// Here IDs 1 and 2 count as main heroes, rather than MainHeroID.
		bool isMainHero = 1 == heroID || 2 == heroID;
		component.m_Sprite_LvMain.gameObject.SetActive(isMainHero);
		component.m_Sprite_LvS.gameObject.SetActive(!isMainHero);
		component.m_heroskilltype.gameObject.SetActive(false);
		component.m_HP.gameObject.SetActive(false);
		return 0f;
	}

	/// <summary>
	/// Starts (bePress true) or ends a press. The widget's position is stored so Update can cancel
	/// the press if the widget moves.
	/// </summary>
	public void PressHeroIcon(GameObject go, bool bePress)
	{
		this._bePress = bePress;
		this._pressTime = 0f;
		this._curPos = go.transform.position;
	}

	/// <summary>
	/// Opens the hero info frame for the m_heroId field; the heroId argument is not read.
	/// </summary>
	private void OpenHeroInfoView(int heroId)
	{
		CHerolistInt.ShowArg showArg = new CHerolistInt.ShowArg();
		showArg.m_heroId = m_heroId;
		showArg.m_openFrom = CHerolistInt.OpenFrom.HeroIcon;
		Mgr.UI.Active(FrameID.FRAME_HEROLISTINT, showArg, true, eUIPrioType.Prio_Default);
	}

	private void Update()
	{
		// While the battle-data or evolution-success panel is active, the press timer is frozen,
		// not reset.
		if (Mgr.UI.GetPanel<UI_BattleData>(FrameID.FRAME_BATTLEDATA).actived || Mgr.UI.GetPanel<UIEvolutionSucceed>(FrameID.FRAME_HEROEVOLUTIONSUCCEED).actived)
		{
			return;
		}
		if (this._bePress)
		{
			if (base.transform.position != this._curPos)
			{
				this._pressTime = 0f;
				this._bePress = false;
				return;
			}
			this._pressTime += Time.deltaTime;
			// With the 0.3 s delay, a hold of 0.3 s or more opens the view once and clears the
			// press.
			if (this._pressTime >= this._delayTime)
			{
				this.OpenHeroInfoView(m_heroId);
				this._pressTime = 0f;
				this._bePress = false;
			}
		}
	}
}
