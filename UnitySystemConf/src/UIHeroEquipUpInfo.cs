/*
 * Shows the hero equipment level-up result panel: it compares the hero's current and next
 * equipment rows, lists the attribute gains and newly unlocked skills, draws current and next star
 * ratings, and borrows the hero's 3D model from the hero card panel. Activation stores the hero
 * id, and on completion the panel builds itself once, then refreshes stars, attributes, skills,
 * model and particle effects on each showing. Spawned rows, stars and effects are tracked in
 * dictionaries and arrays so each refresh can destroy the previous set first. Closing returns the
 * model to the card panel and undoes the 1.2 scale, restores the resource bar and money display,
 * and destroys the spawned effects. The server's quality-update reply writes the new stage into
 * SystemData and reopens this panel.
 */
using System.Collections.Generic;
using Game;
using ResMgr.Resource;
using UnitySystemConf;
using UnityEngine;

internal class UIHeroEquipUpInfo : UIBasePanel
{
   public UILabel m_label_proDes;
   private UIButton m_button_Up;
   private UIButton m_button_Cansel;
   public Transform[] m_headPos;
   public UISprite[] m_StarA;
   public UISprite[] m_StarB;
   public UISprite[] m_MinStarA;
   public UISprite[] m_MinStarB;
   public GameObject m_heroModel;
   public UISprite[] m_effectPos;
   public UISprite[] m_StarPos;
   public GameObject[] m_Stareffect;
   public UIMainCity m_UIMainCity;
   public UI_HeroEquipUpInfoUI m_UIInfo;
   private GameObject HeroHead1;
   private GameObject HeroHead2;
   public string strAttrText;
   private int m_nAttrInfoNum;
   public GameObject[] m_heroHead;
   public int m_heroId;
   /// <summary>
   /// Equipment row for the stage after the hero's current one; ShowUI subtracts the current row's
   /// attributes from it to get the per-attribute gains.
   /// </summary>
   private CData_HeroEquip_Element m_nextHeroEquipCSV;
   private int m_nSkillInfoNum;
   public GameObject m_effect_quality;
   /// <summary>
   /// Two slots, matching the two entries Initialization puts into m_effectPos, so ShowEffect's
   /// index stays in range.
   /// </summary>
   public GameObject[] m_effect = new GameObject[2];
   private string _effectName = "common_ui_yanhua";
   private string _effectStarName = "common_shengxing06";
   /// <summary>
   /// Not filled in the code here; CloseView only destroys its keys and clears it.
   /// </summary>
   public Dictionary<GameObject, int> m_StarEffect = new Dictionary<GameObject, int>();
   /// <summary>
   /// Spawned attribute rows mapped to their 1-based order; ShowUI destroys and clears them before
   /// building new ones.
   /// </summary>
   public Dictionary<GameObject, int> m_GetAttrInfos = new Dictionary<GameObject, int>();
   /// <summary>
   /// Spawned skill entries mapped to their 1-based order, rebuilt by showHeroSkill.
   /// </summary>
   public Dictionary<GameObject, int> m_GetSkillInfos = new Dictionary<GameObject, int>();
   /// <summary>
   /// Star clones created by PlayStarEffect mapped to their 0-based slot; ShowStarEffect walks
   /// these keys to attach effects.
   /// </summary>
   public Dictionary<GameObject, int> m_StarInfos = new Dictionary<GameObject, int>();

   public UIHeroEquipUpInfo(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default)
      : base(id, resName, impower)
   {
   }

   public override void Active(object arg)
   {
      // The argument must be a boxed int hero id; any other type makes this cast throw.
      m_heroId = (int)arg;      
      base.Active(arg);
   }

   protected override void ActiveComplete()
   {
      // Create must run before ShowUI because it fills m_UIInfo and the star and effect arrays
      // that ShowUI uses.
      Create();
      base.ActiveComplete();
      ShowUI();
      MusicPlayer.StartPlayMusic("Sounds/UI/herojinjie", false, 1f, true);
   }

   private void Create()
   {
      // Frame setup, field lookups and the share click handler are done only the first time; the
      // later steps run on every activation.
      if (!BeCreate)
      {
         Mgr.UI.AddFrameChild(FrameID.FRAME_HEROEQUIPS, frameObj);
         // Subtracting a negative y offset moves the frame 13 units up.
         FrameObj.transform.localPosition -= new Vector3(0, -13, 0);
         m_UIInfo = FrameObj.GetComponent<UI_HeroEquipUpInfoUI>();
         Initialization();
         UIEventListener.Get(m_UIInfo.m_Button_Share).onClick = OnShare;
      }
      ShowShareBtn(false);
      // Up and share buttons stay hidden until CalTime shows them two seconds later.
      Mgr.Instance.StartCoroutine(CalTime());
      m_UIInfo.m_Button_up.SetActive(false);
   }

   private void ShowShareBtn(bool bShow)
   {
      CData_ParameterConfig_Element element = CData_ParameterConfig.GetInstance().GetValue_ByIndex("ShareSettingOpen");
      // If the parameter row is missing the button keeps its current state; the value must parse
      // as an integer or int.Parse throws.
      if (!element.GetError())
      {
         // The button is shown only when the config value is non-zero, the caller asks for it, and
         // the iOS review flag is off.
         m_UIInfo.m_Button_Share.SetActive(int.Parse(element.m_Value) != 0 && bShow&&!InitServerConfig.bIosReview);
      }
   }

   private void OnShare(GameObject go)
   {
      GameAllEx.Instance.GetShareText(30004, m_heroId, SystemData.m_heroInfos[m_heroId].m_heroStage);
   }

   public System.Collections.IEnumerator CalTime()
   {
      // Delay before the up and share buttons are revealed.
      yield return new WaitForSeconds(2f);
      m_UIInfo.m_Button_up.SetActive(true);
      ShowShareBtn(true);
   }

   private void PlayStarEffect(int nStarNum)
   {
      // One star is drawn per stage step plus one, so stage 2 gives three stars placed under
      // m_StarPos[2].
      int star = SystemData.m_heroInfos[m_heroId].m_heroStage;
      int nStar = star + 1;

      int nEffect = nStar - 1;
      // The stage is used as an index into the ten star anchors, so stages below 0 or at or above
      // the array length draw nothing.
      if (nEffect < 0 || nEffect >= m_StarPos.Length)
      {
         return;
      }
      // Stars from the previous showing are destroyed before new ones are made.
      foreach(GameObject obj in m_StarInfos.Keys)
      {
         Object.Destroy(obj);
      }
      m_StarInfos.Clear();
      for (int i = 0; i < nStar; i++)
      {
         GameObject obj = Object.Instantiate(m_UIInfo.m_Sprite_AllStar.gameObject) as GameObject;
         obj.transform.parent = m_StarPos[nEffect].transform;
         obj.transform.localScale = Vector3.one;
         // Stars are spaced 50 units apart, e.g. three stars sit at x = 0, 50 and 100.
         obj.transform.localPosition = new Vector3(i * 50, 0, 0);
         obj.SetActive(true);
         m_StarInfos.Add(obj, i);
         TweenRotation r = obj.GetComponent<TweenRotation>();
         TweenScale ts = obj.GetComponent<TweenScale>();
         // The tweens replay only when the template carries both a rotation and a scale tween.
         if (r != null && ts != null)
         {
            r.ResetToBeginning();
            r.PlayForward();
            ts.ResetToBeginning();
            ts.PlayForward();
         }

      }
      // The star particle prefab loads asynchronously and ShowStarEffect places it once loaded.
      ResourceManager.Instance.AddTaskLoad(_effectStarName, ShowStarEffect);
   }

   void ShowStarEffect(Object obj)
   {
      if (obj == null)
      {
         return;
      }
      // At most ten stars exist (see the range check in PlayStarEffect) and m_Stareffect has ten
      // slots, so i stays in range.
      int i = 0;
      foreach(GameObject ob in m_StarInfos.Keys)
      {
         // A slot is instantiated only when empty; an existing effect is kept and only has its
         // render queue set again.
         if (m_Stareffect[i] == null)
         {
            m_Stareffect[i] = Object.Instantiate(obj, ob.transform.position, Quaternion.identity) as GameObject;
            m_Stareffect[i].transform.parent = ob.transform;
            m_Stareffect[i].transform.localScale = Vector3.one;
         }
         // Sets the effect's render queue to 4000 so it draws in that order against the UI.
         ChangeRenderQueue.SetTargetRenderQueue(m_Stareffect[i], 4000);
         i++;
      }
   }

   /// <summary>
   /// Draws the current stage into the A sprites and the next stage into the B sprites, counting a
   /// big star as 5 and a small star as 1.
   /// </summary>
   private void ShowHeroStar()
   {
      int hStar = SystemData.m_heroInfos[m_heroId].m_heroStage;
      int naheroStar = hStar + 1;
      // A negative stage draws no current stars; the next-stage count was taken before this clamp.
      if (hStar < 0)
      {
         hStar = 0;
      }

      // All twenty star sprites are hidden first so stars from a previous showing do not remain.
      for (int i = 0; i < 5; i++)
      {
         m_StarA[i].gameObject.SetActive(false);
         m_MinStarA[i].gameObject.SetActive(false);
         m_StarB[i].gameObject.SetActive(false);
         m_MinStarB[i].gameObject.SetActive(false);
      }
      // Greedy fill over five slots: stage 7 gives a big star in slot 0 (7-5=2) and small stars in
      // slots 1 and 2, and the next stage 8 gives a big star and three small ones.
      for (int i = 0; i < 5; i++)
      {
         if (hStar == 0)
         {
            break;
         }
         // Each slot shows either a big or a small sprite, never both, since both arrays share
         // index i.
         if (hStar >= 5)
         {
            hStar -= 5;
            m_StarA[i].gameObject.SetActive(true);
         }
         else if (hStar >= 1)
         {
            hStar -= 1;
            m_MinStarA[i].gameObject.SetActive(true);
         }
         else
         {
            break;
         }
      }
      for (int i = 0; i < 5; i++)
      {
         if (naheroStar == 0)
         {
            break;
         }
         if (naheroStar >= 5)
         {
            naheroStar -= 5;
            m_StarB[i].gameObject.SetActive(true);
         }
         else if (naheroStar >= 1)
         {
            naheroStar -= 1;
            m_MinStarB[i].gameObject.SetActive(true);
         }
         else
         {
            break;
         }
      }
   }

   public void ShowUI()
   {
      CData_Hero_Element element = CData_Hero.GetInstance().GetValue_ByID(m_heroId);
      if(!element.GetError())
      {
         MusicPlayer.StartPlayMusic(element.m_HeroGetSound, false, 1f, true);
      }      
      Mgr.UI.GetPanel<CResourceBar>(FrameID.FRAME_RESOURCEBAR).Close();
      Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).SetGuangquanEffectShow(false);
      UI_CityMainLogic.Instance().HideMoney();
      ShowHeroStar();
      PlayStarEffect(0);
      // From here the hero id comes from the equipment panel; the star drawing above used the id
      // stored by Active.
      m_heroId = UIHeroEquips.Instance().m_HeroId;
      m_nextHeroEquipCSV = CData_HeroEquip.GetInstance().GetValue_ByIDAndLevel(m_heroId, SystemData.m_heroInfos[m_heroId].m_heroStage + 1);


      m_label_proDes.text = string.Empty;
      // The displayed cost is the money field of the current equipment row.
      m_UIInfo.m_Label_ConsumeNum.text = UIHeroEquips.Instance().m_HeroEquipCSV.m_Money.ToString();

      strAttrText = string.Empty;
      foreach (GameObject obj in m_GetAttrInfos.Keys)
      {
         Object.Destroy(obj);
      }
      m_GetAttrInfos.Clear();
      // Row counter reset so AddAttr places the first new row at the top.
      m_nAttrInfoNum = 0;


      Class_HeroProperty curHpp = Data_HeroProperty.GetData().m_Data[m_heroId];
      float[] Lastattr = curHpp.m_heroFinalProperty;
      // Each attribute index is compared between next and current rows; e.g. 100 now and 130 next
      // gives a gain of 30 and the text line "name+30".
      for (int i = 0; i < m_nextHeroEquipCSV.m_EnumAttr.Length; i++)
      {
         int value2 = m_nextHeroEquipCSV.m_EnumAttr[i] - UIHeroEquips.Instance().m_HeroEquipCSV.m_EnumAttr[i];
         if (value2 != 0)
         {
            // The equipment enum name minus the "EA_" prefix is the key for the localized
            // attribute name.
            string temp = ((CData_HeroEquip_Element.emAttr)i).ToString().Replace("EA_", string.Empty);
            strAttrText += DataHelper.GetValue_ByIndex_AttributeName(temp).m_Name + "+" + value2 + "\n";
            // Maps the equipment attribute to the hero attribute with the same enum name;
            // Enum.Parse throws if the hero enum lacks that name.
            int nEnum = (int)System.Enum.Parse(typeof(CData_Hero_Element.emAttr), ((CData_HeroEquip_Element.emAttr)i).ToString());
            // The row shows the hero's current final value of that attribute next to the gain.
            AddAttr(i, Lastattr[nEnum], value2);
         }
      }
      showHeroSkill();
      ShowHeroModel();
      // Loads the fireworks prefab asynchronously; ShowEffect places it when it arrives.
      Game.ResourceManager.Instance.TryGetResObj(_effectName, ShowEffect, null, true, true, UFResUseType.Prefab_GeneralArt);
   }

   void showHeroSkill()
   {
      bool bShow = false;
      m_nSkillInfoNum = 0;      
      foreach(GameObject obj in m_GetSkillInfos.Keys)
      {
         Object.Destroy(obj);
      }
      m_GetSkillInfos.Clear();
      // The born-skill list is copied before iterating over it.
      int[] bornSkill = (int[])CData_Hero.GetInstance().GetValue_ByID(m_heroId).m_BornSkill.Clone();
      
      foreach (int nBornSkill in bornSkill)
      {
         CData_Skill_Element skillInfo = CData_Skill.GetInstance().GetValue_BySkillID(nBornSkill);
         if (skillInfo.GetError())
         {
            continue;
         }
         // Only skills unlocked exactly at the next stage are listed; skills of earlier or later
         // stages are skipped.
         if (skillInfo.m_NeedEquipLv != SystemData.m_heroInfos[m_heroId].m_heroStage + 1)
         {
            continue;
         }
         AddSkill(skillInfo);
         bShow = true;
      }

      // The skill area is shown only when at least one skill qualifies.
      m_UIInfo.m_GameObject_SkillPos.SetActive(bShow);
   }

   void AddSkill(CData_Skill_Element en)
   {
      GameObject SkillItem = Object.Instantiate(m_UIInfo.m_GameObject_NewSkill) as GameObject;
      SkillItem.transform.parent = m_UIInfo.m_GameObject_SkillPos.transform;
      SkillItem.transform.localScale = Vector3.one;
      // Entries step right by 25 units from x=145 at a fixed y of -185.
      SkillItem.transform.localPosition = new Vector3(145 + m_nSkillInfoNum*25, -185, 0);
      SkillItem.SetActive(true);
      // The counter is bumped before storing, so the first entry is stored with value 1.
      m_nSkillInfoNum++;
      m_GetSkillInfos.Add(SkillItem, m_nSkillInfoNum);
      var skillname = SkillItem.transform.FindChild("Label_SkillName").GetComponent<UILabel>();
      var skillIcon = SkillItem.transform.FindChild("m_Sprite_SkillIcon").GetComponent<UISprite>();
      var skillTipText = SkillItem.transform.FindChild("Label_NewSkill").GetComponent<UILabel>();
      if (skillname != null && skillIcon != null && skillTipText != null)
      {
         skillname.text = en.m_SkillName;
         skillIcon.spriteName = en.m_SkillIcon;
         // The data uses the literal characters "/n" as a line break marker, turned into real
         // newlines here.
         skillTipText.text = en.m_SkillTipText.Replace("/n", "\n");
      }
   }

   void ShowEffect(Object obj)
   {
      if (obj == null)
      {
         return;
      }
      for (int i = 0; i < m_effectPos.Length; i++)
      {
         // Each of the two positions is filled once and reused on later showings; only the draw
         // order is refreshed.
         if (!m_effect[i])
         {
            m_effect[i] = Object.Instantiate(obj, m_effectPos[i].transform.position, Quaternion.identity) as GameObject;
            m_effect[i].transform.parent = m_effectPos[i].transform;
            m_effect[i].transform.localScale = Vector3.one;
         }
         // Puts the effect's render order ahead of its anchor sprite.
         ChangeRenderQueue.SetGoBeforeTarget(m_effect[i], m_effectPos[i]);
      }
   }

   private void ShowHeroModel()
   {
      Dictionary<int, GameObject> model = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_model;
      // Without a loaded model on the hero card panel nothing here runs, and m_heroModel keeps its
      // previous value.
      if (model.ContainsKey(m_heroId) == false)
         return;
      m_heroModel = model[m_heroId];

      UIEventListener.Get(m_UIInfo.m_Label_RotateModel.gameObject).onDrag = RotateModel;
      m_heroModel.transform.parent = m_UIInfo.m_HeroPos.transform;
      m_heroModel.transform.localPosition = Vector3.zero;
      // ShowHeromodelToCard divides by the same factor, so each call here needs one matching
      // restore to keep the card's scale.
      m_heroModel.transform.localScale *= 1.2f;
      m_heroModel.SetActive(true);
      
      if (m_UIInfo.m_Sprite_lightBG)
      {
         ChangeRenderQueue.SetGoBeforeTarget(m_heroModel, m_UIInfo.m_Sprite_lightBG);
      }

      m_heroModel.animation.Play("specialidle", PlayMode.StopAll);
      PlayIdleAnimation();
      // The halo prefab is chosen from the main hero's quality divided by 10, e.g. quality 35
      // loads "common_guangquan3".
      int id = SystemData.m_heroInfos[global::Data_HeroProperty.MainHeroID].m_heroQuality / 10;
      string effectName = "common_guangquan" + id;
      Game.ResourceManager.Instance.AddTaskLoad(effectName, ShowQualityEffect);
   }

   private void RotateModel(GameObject go, Vector2 delta)
   {
      // Only horizontal drag rotates; the model turns about its y axis by the negated drag x.
      if (delta.x == 0)
      {
         return;
      }
      if (!SystemData.m_heroInfos.ContainsKey(m_heroId))
      {
         return;
      }      
      GameObject heroModel = m_heroModel;
      if (!heroModel)
      {
         return;
      }      
      heroModel.transform.Rotate(0, -delta.x, 0);
   }

   private void ShowQualityEffect(Object obj)
   {
      int id = SystemData.m_heroInfos[global::Data_HeroProperty.MainHeroID].m_heroQuality / 10;
      if (m_effect_quality)
      {
         // An existing halo whose name contains the wanted quality number is kept; otherwise it is
         // destroyed and replaced.
         if (!m_effect_quality.name.Contains(id.ToString()))
         {
            Object.Destroy(m_effect_quality);
            m_effect_quality = null;
         }
         else
         {
            return;
         }

      }
      if (obj == null)
      {
         return;
      }
      // The halo is tilted 15 degrees about x and parented to the model anchor.
      m_effect_quality = Object.Instantiate(obj, m_UIInfo.m_HeroPos.transform.position, Quaternion.Euler(new Vector3(-15, 0, 0))) as GameObject;
      m_effect_quality.transform.parent = m_UIInfo.m_HeroPos.transform;
      if (m_UIInfo.m_Sprite_lightBG)
      {
         ChangeRenderQueue.SetGoBeforeTarget(m_effect_quality, m_UIInfo.m_Sprite_lightBG);
      }
   }

   private void PlayIdleAnimation()
   {
      // Plays "specialidle" once and queues "city_idle" to loop after it, if both clips exist on
      // the model.
      AnimationState idle = m_heroModel.animation["specialidle"];
      if (idle)
      {
         m_heroModel.animation.Stop();
         idle.wrapMode = WrapMode.Once;
         m_heroModel.animation.Play("specialidle");
         string idleName = string.Empty;
         if (Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_heroId == global::Data_HeroProperty.MainHeroID)
         {
            idleName = "city_idle";
         }
         else
         {
            idleName = "city_idle";
         }
         AnimationState idle2 = m_heroModel.animation[idleName];
         if (idle2)
         {
            idle2.wrapMode = WrapMode.Loop;
            m_heroModel.animation.PlayQueued(idleName);
         }
      }
   }

   private void AddAttr(int nAttrIndex, float fAttr1, float fAttr2)
   {
      GameObject AttItem = Object.Instantiate(m_UIInfo.m_GameObject_UP) as GameObject;
      AttItem.transform.parent = m_UIInfo.m_Panel.transform;
      AttItem.transform.localScale = Vector3.one;
      // Rows step down 50 units from y=120: the first at 120, the second at 70.
      AttItem.transform.localPosition = new Vector3(0, 120 - m_nAttrInfoNum*50, 0);
      AttItem.SetActive(true);
      m_nAttrInfoNum++;
      m_GetAttrInfos.Add(AttItem, m_nAttrInfoNum);
      var attrname = AttItem.transform.FindChild("Label_attname").GetComponent<UILabel>();
      var attrvalue = AttItem.transform.FindChild("Label_attvalue").GetComponent<UILabel>();
      var addvalue = AttItem.transform.FindChild("Label_attaddvalue").GetComponent<UILabel>();
      if (attrname != null && attrvalue != null && addvalue != null)
      {
         string attrName = string.Empty;
         string temp = ((CData_HeroEquip_Element.emAttr)nAttrIndex).ToString().Replace("EA_", string.Empty);
         CData_AttributeName_Element element = DataHelper.GetValue_ByIndex_AttributeName(temp);
         // A missing name row leaves the name label empty while values are still shown.
         if (!element.GetError())
         {
            attrName = element.m_Name;
         }
         attrname.text = attrName;
         // Both values are cut to whole numbers for display.
         attrvalue.text = ((int)fAttr1).ToString();
         addvalue.text = ("+" + ((int)fAttr2));
      }
   }

   private void CloseView(GameObject go)
   {
      // Destroys the star particles; their slots then compare equal to null in Unity, so
      // ShowStarEffect creates new ones on the next showing.
      foreach (GameObject effobj in m_Stareffect)
      {
         if (effobj != null)
         {
            Object.Destroy(effobj);
         }
      }     
      Mgr.UI.Active(FrameID.FRAME_RESOURCEBAR, null, true);
      foreach (GameObject obj in m_StarEffect.Keys)
      {
         Object.Destroy(obj);
      }
      m_StarEffect.Clear();
      Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).SetGuangquanEffectShow(true);
      DeActive();

      UI_CityMainLogic.Instance().ShowMoney();
      // The model is returned to the card panel after the panel is deactivated, then the halo
      // spawned here is destroyed.
      ShowHeromodelToCard();

      Object.Destroy(m_effect_quality);
   }

   private void ShowHeromodelToCard()
   {
      if (m_heroModel == null)
         return;

      // Reverses ShowHeroModel: reparents to the card's anchor, resets position and divides out
      // the 1.2 scale.
      m_heroModel.transform.parent = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_heroPos;
      m_heroModel.transform.localPosition = Vector3.zero;
      m_heroModel.transform.localScale /= 1.2f;

      UIHeroDetailInfo panel = Mgr.UI.GetPanel<UIHeroDetailInfo>(FrameID.FRAME_HERODETAILINFO);
      // Draw order is set against the detail panel background only when that panel's UI and
      // background sprite exist.
      if (panel.m_UIInfo && panel.m_UIInfo.m_Sprite_bg)
      {
         ChangeRenderQueue.SetGoBeforeTarget(m_heroModel, panel.m_UIInfo.m_Sprite_bg);
      }

      string idleName = string.Empty;
      if (Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD).m_heroId == global::Data_HeroProperty.MainHeroID)
      {
         idleName = "city_idle";
      }
      else
      {
         idleName = "city_idle";
      }

      // Leaves the model looping "city_idle" on the card.
      m_heroModel.animation.Play(idleName, PlayMode.StopAll);
      m_heroModel.animation.wrapMode = WrapMode.Loop;
   }

   public override void DeActive()
   {
      base.DeActive();
   }

   private void EquipUp(GameObject go)
   {
      // The up button only closes the panel through the same path as cancel.
      CloseView(null);
   }

   public void EquipUp_ReceiveEvent(Receive_UpdateQuality temp)
   {
      switch ((Receive_UpdateQuality.RetType)temp.m_ucRet)
      {
         case Receive_UpdateQuality.RetType.Ret_Success:
            // While the tutorial is unfinished, a main-hero upgrade starts the tutorial step
            // matched to the new quality, if one exists (id above 0).
            if (!CTutorial.IsFinishGuide() && temp.m_ucHeroID == global::Data_HeroProperty.MainHeroID)
            {
               int curTutorID = CTutorial.GetIdByCondition(CTutorial.OnTutorCondition.TC_MainRoleStar, temp.m_ucQuality);
               if (curTutorID > 0)
               {
                  CTutorial.Begin(curTutorID);
               }               
            }
            // The panel is activated with the hero id before the new stage and an equip count of 0
            // are written to SystemData.
            Mgr.UI.Active(FrameID.FRAME_HEROEQUIPUPINFO, (int)temp.m_ucHeroID, true, eUIPrioType.Prio_Panel);
            SystemData.m_heroInfos[(int)temp.m_ucHeroID].m_heroStage = temp.m_ucQuality;
            SystemData.m_heroInfos[(int)temp.m_ucHeroID].m_heroEquips = 0;

            // Passes the gain text built by the last ShowUI to the equipment panel's upgrade
            // effect.
            UIHeroEquips.Instance().m_UIHeroEquipsEffect.EffectEquipUp(strAttrText);
            Mgr.UI.GetPanel<UIHeroEquips>(FrameID.FRAME_HEROEQUIPS).UnlockSkill(m_heroId);
            break;
         // Failure replies are received but cause no change.
         case Receive_UpdateQuality.RetType.Ret_Enough_Equip:
            break;
         case Receive_UpdateQuality.RetType.Ret_NoHero:
            break;
         case Receive_UpdateQuality.RetType.Ret_LvFull:
            break;
         case Receive_UpdateQuality.RetType.Ret_Error:
            break;
         case Receive_UpdateQuality.RetType.Ret_Enough_Money:
            break;
      }
   }

   private void Initialization()
   {
      var node = FrameObj.transform;
      m_label_proDes = node.FindChild("Label_proDes").GetComponent<UILabel>();
      m_button_Up = node.FindChild("m_Button_up").GetComponent<UIButton>();
      UIEventListener.Get(m_button_Up.gameObject).onClick = EquipUp;
      m_button_Cansel = node.FindChild("m_Button_cancel").GetComponent<UIButton>();
      UIEventListener.Get(m_button_Cansel.gameObject).onClick = CloseView;
      m_headPos = new Transform[2];
      m_headPos[0] = node.FindChild("HeadPos_Now");
      m_headPos[1] = node.FindChild("HeadPos_Next");
      m_heroHead = new GameObject[2];
      // Requires an object tagged "MainCityLogic" with a UIMainCity component in the scene.
      m_UIMainCity = GameObject.FindGameObjectWithTag("MainCityLogic").GetComponent<UIMainCity>();

      m_UIInfo.m_GameObject_UP.SetActive(false);
      // Two effect anchors, matching the two slots in m_effect.
      m_effectPos = new[] { m_UIInfo.m_effectpos1, m_UIInfo.m_effectpos2 };
      m_StarPos = new UISprite[] { m_UIInfo.m_Sprite_Star1, m_UIInfo.m_Sprite_Star2, m_UIInfo.m_Sprite_Star3, m_UIInfo.m_Sprite_Star4, m_UIInfo.m_Sprite_Star5, m_UIInfo.m_Sprite_Star6, m_UIInfo.m_Sprite_Star7, m_UIInfo.m_Sprite_Star8, m_UIInfo.m_Sprite_Star9, m_UIInfo.m_Sprite_Star10 };
      // One effect slot per star anchor, which bounds the star count PlayStarEffect can produce.
      m_Stareffect = new GameObject[m_StarPos.Length];
      // The template star is hidden; only its clones are shown.
      m_UIInfo.m_Sprite_AllStar.gameObject.SetActive(false);
      m_StarA = new UISprite[] { m_UIInfo.m_Sprite_StarNumA1, m_UIInfo.m_Sprite_StarNumA2, m_UIInfo.m_Sprite_StarNumA3, m_UIInfo.m_Sprite_StarNumA4, m_UIInfo.m_Sprite_StarNumA5 };
      m_MinStarA = new UISprite[] { m_UIInfo.m_Sprite_MiniStarNumA1, m_UIInfo.m_Sprite_MiniStarNumA2, m_UIInfo.m_Sprite_MiniStarNumA3, m_UIInfo.m_Sprite_MiniStarNumA4, m_UIInfo.m_Sprite_MiniStarNumA5 };
      m_StarB = new UISprite[] { m_UIInfo.m_Sprite_StarNumB1, m_UIInfo.m_Sprite_StarNumB2, m_UIInfo.m_Sprite_StarNumB3, m_UIInfo.m_Sprite_StarNumB4, m_UIInfo.m_Sprite_StarNumB5 };
      m_MinStarB = new UISprite[] { m_UIInfo.m_Sprite_MiniStarNumB1, m_UIInfo.m_Sprite_MiniStarNumB2, m_UIInfo.m_Sprite_MiniStarNumB3, m_UIInfo.m_Sprite_MiniStarNumB4, m_UIInfo.m_Sprite_MiniStarNumB5 };




   }

   public class EvoCoroutine : MonoBehaviour
   {
   }
}
