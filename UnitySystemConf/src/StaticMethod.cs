/*
 * Static helpers for one game client. They play or freeze model animations and effect hierarchies,
 * and turn enhancement levels into color tags and sprite names. Most of the code reads player
 * state from the static SystemData and rows from CData_* table singletons, whose lookups report a
 * missing row through GetError(), to decide red-dot badges. Those checks are layered, for example
 * BeRedHeroList calls BeRedHero, which calls the per-feature checks. Shared state is the static
 * animation-sequence dictionary and PlayerPrefs entries, which SetOpenShopTime writes and
 * ShopRefFlag reads back.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using UnitySystemConf;
using Object = UnityEngine.Object;

/// <summary>
/// Derives from MonoBehaviour so the static members can call the inherited static Destroy. Every
/// member is static, so no instance is needed to use them.
/// </summary>
public class StaticMethod : MonoBehaviour {

#region Model

    /// <summary>
    /// Plays a named clip on the model's legacy Animation component. If no clip has that name,
    /// nothing plays; instead the clip count and every state name are logged so the available names
    /// can be seen.
    /// </summary>
    public static void ModelAction(GameObject Model,string ActionName)
    {
        AnimationClip animclip = Model.animation.GetClip(ActionName);
        // Unity's bool conversion on Object treats a missing clip as false, so the diagnostic
        // branch runs when GetClip finds no match.
        if (!animclip) {
            Debug.Log("Model=" + Model.name + "---animation count=" + Model.animation.GetClipCount());
            foreach (AnimationState ss in Model.animation) {
                Debug.Log("Model=" + Model.name + "--------------animation---(" + ss.name + ")");
            }
        } else {
            // Makes the clip the component's default before Play, so the component and the played
            // state agree on which clip is current.
            Model.animation.clip = animclip;
            Model.animation.Play(ActionName,PlayMode.StopAll);
            Model.animation.wrapMode = WrapMode.Loop;
        }
    }
    #endregion Model

#region 特效控制
    /// <summary>
    /// Removes every MonoBehaviour on this one object; children are not searched. Destroy is
    /// deferred to the end of the frame, so the scripts still run for the rest of the current
    /// frame.
    /// </summary>
    public static void DestroyAllScript(GameObject go) {
        MonoBehaviour[] scripts = go.GetComponents<MonoBehaviour>();
        foreach (MonoBehaviour script in scripts) {
            Destroy(script);
        }
    }

    /// <summary>
    /// Freezes an effect tree without destroying it. Legacy Animations are stopped, Animators get
    /// speed 0, particle systems are paused, the root Animator is disabled and every
    /// PartoceSystemManager is paused. Null or inactive roots are left alone.
    /// </summary>
    public static void StopEffect(GameObject go) {
       if (go == null || !go.activeSelf) return;

        // GetComponentsInChildren includes components on the root object itself, so the root is
        // frozen along with its descendants.
        var anims = go.GetComponentsInChildren<Animation>();
        for (int i = 0; i < anims.Length; ++i) {
            anims[i].Stop();
        }

        var anims_2 = go.GetComponentsInChildren<Animator>();
        for (int i = 0; i < anims_2.Length; ++i) {
            anims_2[i].speed = 0;
        }

        var systems = go.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < systems.Length; ++i) {
            // Systems that are already paused are skipped, so a second StopEffect does not call
            // Pause on them again.
            if(systems[i].isPaused == true)
                continue;
            systems[i].Pause();
        }

        // The disabled root Animator is the marker that isEffectPaused reads for objects that have
        // one. If this step is dropped, PlayEffect would treat such an effect as still running and
        // refuse to resume it.
        Animator animator = go.GetComponent<Animator>();
        if (animator != null) {
            animator.enabled = false;
        }

        //控制 ParticleSystemManager 中的partoceSystems粒子暂停
	    PartoceSystemManager[] psmArr = go.GetComponentsInChildren<PartoceSystemManager>();
	    for(int i = 0; i < psmArr.Length; ++i ) {
	        psmArr[i].puase();
	    }

    }

    /// <summary>
    /// Reverses StopEffect step for step. The isEffectPaused guard makes a call on a running effect
    /// return at once instead of restarting its animations and particles.
    /// </summary>
    public static void PlayEffect(GameObject go) {
        if (go == null || !go.activeSelf) return;
        if (!isEffectPaused(go)) return;

        var anims = go.GetComponentsInChildren<Animation>();
        for (int i = 0; i < anims.Length; ++i) {
            anims[i].Play();
        }

        var anims_2 = go.GetComponentsInChildren<Animator>();
        for (int i = 0; i < anims_2.Length; ++i) {
            anims_2[i].speed = 1;
        }

        // Unlike the pause loop, every system gets Play whether or not it was paused, so systems
        // that had stopped on their own start again as well.
        var systems = go.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < systems.Length; ++i) {
            systems[i].Play();
        }

        Animator animator = go.GetComponent<Animator>();
        if (animator != null) {
            animator.enabled = true;
        }

        //控制 ParticleSystemManager 中的partoceSystems粒子Resume
        PartoceSystemManager[] psmArr = go.GetComponentsInChildren<PartoceSystemManager>();
        for (int i = 0; i < psmArr.Length; ++i) {
            psmArr[i].resume();
        }
    }

    /// <summary>
    /// Decides in a fixed priority. Any paused PartoceSystemManager answers true. Otherwise a root
    /// Animator answers alone through its enabled flag. Only without one are particle systems
    /// checked. Example: a root Animator that is enabled plus a paused child system gives false,
    /// because the Animator check returns before the particles are looked at.
    /// </summary>
    public static bool isEffectPaused(GameObject go) {

        //检查 ParticleSystemManager 中的partoceSystems粒子是否暂停
        PartoceSystemManager[] psmArr = go.GetComponentsInChildren<PartoceSystemManager>();
        for (int i = 0; i < psmArr.Length; ++i) {
            if (psmArr[i].isPuased() == true) {
                return true;
            }
        }

        Animator animator = go.GetComponent<Animator>();
        if (animator != null) {
            return !animator.enabled;
        }

        var systems = go.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < systems.Length; ++i) {
            if (systems[i].isPaused) return true;
        }

        return false;
    }
#endregion 特效控制

    //技能续学费用：技能基础价格 +（技能等级/30+1）*续学递增*技能等级, 注：1-29级递增乘以1，30-59级乘以2，以此类推
    public static int GetSkillNeedGold(int iBaseNum, int iAddVal, int iSkillLevel) {
        // Integer division makes the multiplier step every 30 levels. Example: base 100, increment
        // 5, level 35 gives 35/30 = 1, so 100 + 2*5*35 = 450. At level 29 the multiplier is 1: 100
        // + 1*5*29 = 245.
        return iBaseNum + (iSkillLevel / 30 + 1) * iAddVal * iSkillLevel;
    }

    /// <summary>
    /// Tier is level divided by ten, truncated, with a zero offset. Levels 0-9 give 0, 10-19 give
    /// 1, 25 gives 2 and 75 gives 7.
    /// </summary>
    public static int GetQualityColor(int m_CurLv) {
        int ForEach = m_CurLv / 10;
        int FixValue = 0;
        return ForEach + FixValue;
    }


    //根据当前强化等级获取对应颜色的颜色值
    public static String QualityColor(int m_CurLv) {
        string Color = string.Empty;
        int ColorForm = GetQualityColor(m_CurLv);
        // Tiers 1-6 each map to a bracketed color tag, the same markup style as the "[ffd85a]" and
        // "[-]" tags used in ShowSkillAllTip. Tier 0 and any tier above 6 fall to the default,
        // which repeats the tier-1 tag. Example: level 25 gives tier 2 and the second tag.
        switch (ColorForm) {
            case 1:
                Color = "[feffd2]";
                break;
            case 2:
                Color = "[38B4FF]";
                break;
            case 3:
                Color = "[FF00FF]";
                break;
            case 4:
                Color = "[FF7800]";
                break;
            case 5:
                Color = "[FF0000]";
                break;
            case 6:
                Color = "[FFFFFF]";
                break;
            default:
                Color = "[feffd2]";
                break;
        }
        return Color;
    }


    //根据当前强化等级获取对应颜色的框框
    public static String QualityRimName(int m_CurLv) {
        // Appends the raw tier with no clamping, unlike QualityColor. Level 75 gives
        // "role_kuang_7", even though the color switch stops at tier 6.
        return "role_kuang_" + GetQualityColor(m_CurLv);
    }

    /// <summary>
    /// Picture index for an enhancement level. Levels below 60 give level/10 + 1, so 0-9 give 1 and
    /// 50-59 give 6. Every level of 60 or more gives 7, so non-negative levels stay within 1-7.
    /// </summary>
    private static int GetIntensifyLvPic(int m_CurLv) {
        int EquipAddValueLvPic = 0;
        if (m_CurLv < 60) {
            EquipAddValueLvPic = m_CurLv / 10 + 1; ;
        } else {
            EquipAddValueLvPic = 7;
        }
        return EquipAddValueLvPic;
    }

    //根据当前强化等级获取装备图片
    public static String GetIntensifyPicName(int m_CurLv) {
        // Uses the same index as GetIntensifyBgName, so the picture and its background always come
        // from the same tier.
        return "EquipAddValueLvPic_" + GetIntensifyLvPic(m_CurLv);
    }

    //根据当前强化等级获取装备背景图片
    public static String GetIntensifyBgName(int m_CurLv) {
        return "EquipAddValueLvPicBG_" + GetIntensifyLvPic(m_CurLv);
    }

    /// <summary>
    /// Bag counts come from the SystemData.m_BagData dictionary keyed by item id. An id with no
    /// entry counts as 0, never as an error.
    /// </summary>
    public static int GetItemNumInBag(int itemId) {
        if(UnitySystemConf.SystemData.m_BagData.ContainsKey(itemId))
        {
            return UnitySystemConf.SystemData.m_BagData[itemId];
        }
        
        return 0;
    }

    /// <summary>
    /// Items whose table row has type 6 are counted as a currency, looking up the same id through
    /// GetMoneyNumById. Every other item is counted in the bag. An id with no item row yields 0.
    /// </summary>
    public static int GetNum_ItemOrMoney(int nItemID) {
        int nNum = 0;

        CData_Item_Element  Item = CData_Item.GetInstance().GetValue_ByItemID(nItemID);
        if (!Item.GetError()) {
            // The currency branch casts the item id to MoneyID, so a type-6 item only gets a
            // non-zero count when its id equals one of the MoneyID values handled there.
            if (Item.m_Type == 6) {
                nNum = GetMoneyNumById(nItemID);
            } else {
                nNum = GetItemNumInBag(nItemID);
            }
        }

        return nNum;
    }

    /// <summary>
    /// Camp 1 adds "light" and camp 2 adds "dark"; any other camp leaves the bare prefix. Example:
    /// camp 2, sing 3 gives "herologodark_3", and camp 0 gives "herologo_3".
    /// </summary>
    public static string GetHeroSingSpriteName(int camp, int sing) {
        string sprname = "herologo";
        //1是光明，2是黑暗
        if (camp == 1) {
            sprname +="light";
        }else if (camp == 2) {
            sprname += "dark";
        }
        sprname = sprname +"_"+ sing;
        return sprname;
    }
  /// <summary>
  /// Joins the values with ';'. Example: {1, 2, 3} builds "1;2;3;" and then loses the trailing
  /// separator. A null array throws at arr.Length.
  /// </summary>
  public static string AttayToString(int[] arr) {
        string str = string.Empty;

        for (int i = 0; i < arr.Length; i++) {
            str += arr[i] + ";";
        }
        // Removes the trailing ';'. An empty array gives an empty string.
        if (str.Length == 0) return str;
        return str.Substring(0, str.Length -1);
  }

    /// <summary>
    /// 动画播放
    /// </summary>
    /// <param name="ani">Animation</param>
    /// <param name="animationName">String[]</param>
  public static  void PlayAnimation(MonoBehaviour tar,Animation ani, params String[] animationName) {
      // Stopping by name only affects coroutines started by name. An earlier sequence on the same
      // Animation ends itself once a newer one has started.
      tar.StopCoroutine("PlayNextAnimation");
      tar.StartCoroutine(PlayNextAnimation(ani,animationName));

  }


  /// <summary>
  /// Maps each Animation to the sequence number of the newest PlayNextAnimation coroutine driving
  /// it. An older coroutine finds a different number here and stops before its next clip.
  /// </summary>
  private static Dictionary<Animation, int> s_AnimSeq = new Dictionary<Animation, int>();
  /// <summary>
  /// Grows by one for every sequence started on any Animation. Only equality with a stored entry is
  /// ever checked, never the order of the numbers.
  /// </summary>
  private static int s_AnimSeqCounter = 0;

  /// <summary>
  /// Plays the named clips one after another with PlayMode.StopAll, waiting each clip's length in
  /// scaled time. Before each clip it checks that it still owns the Animation. Example: sequence 3
  /// is playing clip x of {x, y} when sequence 4 starts on the same Animation. After x's wait,
  /// sequence 3 sees 4 and exits without playing y.
  /// </summary>
  private static IEnumerator PlayNextAnimation(Animation ani, String[] animationName) {
      int seq = ++s_AnimSeqCounter;
      s_AnimSeq[ani] = seq;
      foreach (var ac in animationName) {
          int cur;
          // A missing entry also ends the sequence, so removing the key stops any coroutine still
          // waiting on it.
          if (!s_AnimSeq.TryGetValue(ani, out cur) || cur != seq) yield break;
          ani.Play(ac, PlayMode.StopAll);
          yield return new WaitForSeconds(ani.GetClip(ac).length); 
      }
      int last;
      // The entry is removed only while this sequence still owns it, so a finished older sequence
      // never erases the number of a newer one that is still running.
      if (s_AnimSeq.TryGetValue(ani, out last) && last == seq) s_AnimSeq.Remove(ani);
  }

  /// <summary>
  /// Gate for entering a stage. Both the stage row and the story row must exist. The player's level
  /// must reach the stage limit; otherwise tip 10018 is shown with that limit. The stage's progress
  /// key must not exceed the furthest unlocked key; otherwise tip 10090 is shown. Of the source
  /// values, only MapSource.task changes the result.
  /// </summary>
  public static bool CanGoToEctype(int ectypeId, MapSource En = MapSource.none) {
      CData_EctypeCfg_Element EctypeElt = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(ectypeId);
      if (EctypeElt.GetError()) {
          return false;
      }
      CData_EctypeStoryCfg_Element EctypeStoryCfgElt = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(ectypeId);
      if (EctypeStoryCfgElt.GetError()) {
          return false;
      }
      if (EctypeElt.m_EctypeLvLimit > SystemData.m_ucLevel) {
          MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10018, new object[] { EctypeElt.m_EctypeLvLimit });//等级不足
          return false;
      }

      #region 来源
      int missionMaxIdx = int.MaxValue;
      // Progress keys pack chapter and index as chapter*1000 + index. Example: chapter 2, index 5
      // gives 2005.
      int missionIdx = EctypeStoryCfgElt.m_ChapterID * 1000 + EctypeElt.m_index;
      if (EctypeStoryCfgElt.m_EctypeAbility == 1) {
          // The limit is one past the player's furthest ordinary position. Example: progress map
          // 2, index 4 gives 2005, so index 5 of chapter 2 passes and index 6 (2006) is locked.
          // Ability values other than 1 and 2 keep int.MaxValue, so such stages are never locked
          // here.
          missionMaxIdx = SystemData.m_ucNowOrdinaryMapID * 1000 + SystemData.m_ucNowOrdinaryEctypeIndex + 1;
      } else if (EctypeStoryCfgElt.m_EctypeAbility == 2) {
          missionMaxIdx = SystemData.m_ucNowEliteMapID * 1000 + SystemData.m_ucNowEliteEctypeIndex + 1;
      }
      switch (En) {
          case MapSource.none:
              break;
          case MapSource.mainCity:
              break;
          case MapSource.task:
              // For a task source, the first story row in table order with the same grid id
              // supplies the key. It replaces missionIdx with that stage's m_index alone, with no
              // chapter*1000 term.
              foreach (var ectypeStoryCfgElt in CData_EctypeStoryCfg.GetInstance().GetAll()) {
                  if (ectypeStoryCfgElt.Value.m_EctypeGID == EctypeStoryCfgElt.m_EctypeGID) {
                      CData_EctypeCfg_Element ectypeElt = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(ectypeStoryCfgElt.Value.m_EctypeID);
                      missionIdx = ectypeElt.m_index;
                      break;
                  }
              }
              break;
          case MapSource.battle:
              break;
          case MapSource.map:
              break;
          case MapSource.item:
              break;
          default:
              break;
      }
      if (missionMaxIdx < missionIdx) {
          MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, 10090, null);//没有解锁
          return false;
      }

      #endregion

      return true;
  }

  //打开关卡
  public static void  OpenEctypeView(int ectypeId) {
      // Does nothing while the stage frame is already open, or when CanGoToEctype refuses.
      // CanGoToEctype has already checked that the story row exists, so the lookup below does not
      // test GetError.
      if (Mgr.UI.GetFrame(FrameID.ECTYPEPASS_FRAME).Actived == true) {
          return;
      }
      if (!StaticMethod.CanGoToEctype(ectypeId)) {
          return;
      }

      CData_EctypeStoryCfg_Element EctypeStoryCfgElt =
                CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(ectypeId);

      // The story row's ability value is cast straight to PassTypeEnmu. It is written to both the
      // frame's static field and the world map, so both hold the same pass type.
      PassTypeEnmu PassType = (PassTypeEnmu)EctypeStoryCfgElt.m_EctypeAbility;
      EctypePassFrame.m_PassType = PassType;
      Mgr.Prop.WorldMap.PassType = PassType;


      // Map, pass, grid and target pass id are all set before Active is called, so they already
      // hold this stage's values when the frame is activated.
      Mgr.Prop.WorldMap.SetMapID(EctypeStoryCfgElt.m_ChapterID);
      Mgr.Prop.WorldMap.SetPassID(ectypeId);
      Mgr.Prop.WorldMap.SetGridID(EctypeStoryCfgElt.m_EctypeGID);
      EctypePassFrame MapFrame = Mgr.UI.GetPanel<EctypePassFrame>(FrameID.ECTYPEPASS_FRAME);
      MapFrame.m_openTargetPassId = ectypeId;
      Mgr.UI.Active(FrameID.ECTYPEPASS_FRAME, null, true, eUIPrioType.Prio_Window);
  }

  /// <summary>
  /// Looks up the head row with head type 1. A name containing "mon_" picks one icon atlas and a
  /// name containing "HeroHead" picks another; "mon_" is tested first. A name matching neither
  /// leaves the sprite's current atlas unchanged, but the sprite name is still assigned.
  /// </summary>
  public static void SetPlayHeadPic(UISprite pic, int picId) {
      CData_PlayerHead_Element animationElment = CData_PlayerHead.GetInstance()
          .GetValue_ByHeadTypeAndHeadID(1, picId);
      if (animationElment.GetError()) {
          return;
      }
      string atlasname = string.Empty;
      if (animationElment.m_HeadIcon.Contains("mon_")) {
          atlasname = "newUIsource_Icon6";
      } else if (animationElment.m_HeadIcon.Contains("HeroHead")) {
          atlasname = "newUIsource_Icon4";
      }
      foreach (var icon in Mgr.UI.CommAtlas.m_IconAtlas.Values) {
          if (icon && icon.name == atlasname) {
              pic.atlas = icon;
              break;
          }
      }
      pic.spriteName = animationElment.m_HeadIcon;
  }

  /// <summary>
  /// Uses the same name-to-atlas rule as SetPlayHeadPic but only returns the atlas. Null comes back
  /// for an empty name, a name that matches neither pattern, a missing atlas collection or no atlas
  /// with that name.
  /// </summary>
  public static UIAtlas  GetHeadAtlas(string heroPic) {
      if (string.IsNullOrEmpty(heroPic)) return null;
      UIAtlas result = null;
      string atlasname = string.Empty;
      if (heroPic.Contains("mon_")) {
          atlasname = "newUIsource_Icon6";
      }
      else if (heroPic.Contains("HeroHead")) {
          atlasname = "newUIsource_Icon4";
      }
      if (Mgr.UI.CommAtlas != null && Mgr.UI.CommAtlas.m_IconAtlas != null) {
          foreach (var icon in Mgr.UI.CommAtlas.m_IconAtlas.Values) {
              if (icon && icon.name == atlasname) {
                  result = icon;
                  break;
              }
          }
      }
      return result;
  }
    //播放未绑定挂点的特效
    public static GameObject playEffectAtGobj(GameObject prof,GameObject dstobj,Quaternion rot,float sc = 1) {
        if (prof == null) {
            return null;
        }
        var profmgr = prof.GetComponent<PartoceSystemManager>();
        if (profmgr == null) {
            return null;
        }
        var posidd = profmgr.EffPosSet;

        BaseUnitAI dAi = dstobj.GetComponent<BaseUnitAI>();
        if(dAi == null)return null;
        Transform dtrans = dAi.PosDef2Transform(posidd);
        
        // The pool is keyed by the prefab's name. The position is set again right after, so the
        // spawned object ends up at the anchor either way.
        GameObject pEff =  EffectsPool.newEffect(prof.name, sc,dtrans.position);
        if (pEff == null) { return null; }
        pEff.transform.position = dtrans.position;
        pEff.transform.rotation = rot;
        

        // isFollow wins over isFollowBip. With neither flag set, the effect stays unparented at
        // the anchor with the given rotation.
        if (profmgr.isFollow) {
            // The subtraction moves the effect onto the follow bind's x and z while keeping the
            // anchor's height. Example: anchor (3, 2, 5), bind (1, 0, 1) gives offset (2, 2, 4),
            // so the position becomes (1, 2, 1). Assigning parent keeps that world position.
            Vector3 offset = dtrans.position - dAi.FollowEffBind.transform.position;
            Vector3 pos = pEff.transform.position;
            pos.x -= offset.x;
            pos.z -= offset.z;
            pEff.transform.position = pos;
            pEff.transform.parent = dAi.FollowEffBind;
        }
        //否则利用特效管理器注入的挂点生成
        else if (profmgr.isFollowBip) {
            pEff.transform.parent = null;
            // A new "bindeff" root is created for each call. The effect is parented to it at the
            // origin, and then the root is attached to the anchor and moved onto it, so the effect
            // follows the anchor through the root.
            GameObject root = new GameObject("bindeff");
            //需要调整的个体添加临时的根
            if (profmgr.AdjustRot) {
                // While the effect has no parent, setting localRotation sets its world rotation.
                // The 90-degree X turn then stays relative to the root, which takes the anchor's
                // rotation below.
                pEff.transform.localRotation = Quaternion.Euler(90, 0, 0);
            }
            
            pEff.transform.position = Vector3.zero;
            pEff.transform.parent = root.transform;
            root.transform.parent = dtrans;
            root.transform.position = dtrans.position;
            if (profmgr.AdjustRot) {
                root.transform.rotation = dtrans.rotation;
            }
        }
        return pEff;
    }
    #region 2位bit, 有几个语句，没有重复访问Counter

    /// <summary>
    /// Reads a 2-bit slot, with slots numbered from 1 and packed four per byte starting at the low
    /// bits. Example: Pos 3 gives bit 4, so byte 0 shifted right by 4, masked to 0-3. Pos 5 gives
    /// byte 1 with no shift. Slots past the end of the array read as 0.
    /// </summary>
    public static int GetTwoBit(byte[] m_ucBitArray, int Pos) {
        int Ret = 0;
        Pos = (Pos - 1) * 2;
        int Bit_Count = m_ucBitArray.Length * 8;
        // With a 2-byte array Bit_Count is 16, so bit offsets up to 14 are read, which is Pos 1 to
        // 8.
        if (Pos < Bit_Count - 1) {
            int high = Pos / 8;
            int low = Pos % 8;
            Ret = (m_ucBitArray[high] >> low) & 3;
        } else {
            Ret = 0;
        }
        return Ret;
    }

    /// <summary>
    /// Writes a 2-bit slot using the same numbering as GetTwoBit. Values above 3 are ignored
    /// entirely, as are slots past the end of the array.
    /// </summary>
    public static void SetTwoBit(byte[] m_ucBitArray, int Pos, int ucNum) {
        if (ucNum <= 3) {
            int Bit_Count = m_ucBitArray.Length * 8;
            Pos = (Pos - 1) * 2;
            if (Pos < Bit_Count - 1) {
                int high = Pos / 8;
                int low = Pos % 8;
                // Clears the slot before the OR, so the old value cannot leak into the new one.
                // Example: byte 0xFF, Pos 2, value 1: the clear gives 0xF3 and the OR with 0x04
                // gives 0xF7.
                m_ucBitArray[high] &= (byte)~((3) << low);
                m_ucBitArray[high] |= (byte)(ucNum << low);
            }
        }
    }

    #endregion 2位bit, 有几个语句，没有重复访问Counter

    //获取副本可进入次数
    public static int GetEctypeCanEnterCount(int passId) {
        int canenterNum = 0;
        var ectypeStoryCfgElt = CData_EctypeStoryCfg.GetInstance().GetValue_ByEctypeID(passId);
        var ectypeElt = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(passId);
        if (ectypeElt.GetError()) { Debug.Log("ectypeId error,id=" + passId); return 0; }
        if (ectypeStoryCfgElt.m_EctypeAbility == 1) {
            canenterNum = SystemData.m_ucFatigue/ectypeElt.m_NeedPower;
        } else if (ectypeStoryCfgElt.m_EctypeAbility == 2) {
            canenterNum = ectypeElt.m_EnterNum;
            int alreadyEnterNum = Mgr.Prop.WorldMap.GetEctypeEnterCount(passId);
            canenterNum -= alreadyEnterNum;
        }
            return canenterNum;
    }

    //刷新主界面与地图layout的红点
    public static void RefreshRedLead() {
        UI_CityMainLogic mainFrame = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (mainFrame.Actived) {
            mainFrame.RefreshRedLead();
        }
        MapEctypeMenu menuFrame = Mgr.UI.GetPanel<MapEctypeMenu>(FrameID.FRAME_ECTYPEMENU);
        if (menuFrame.Actived) {
            menuFrame.RefreshRedLead();
        }
    }

    //刷新主界面英雄头像与地图layout红点
    public static void RefreshRedHeroList() {
        UI_CityMainLogic mainFrame = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (mainFrame.Actived) {
            mainFrame.RefreshRedHeroList();
        }
        MapEctypeMenu menuFrame = Mgr.UI.GetPanel<MapEctypeMenu>(FrameID.FRAME_ECTYPEMENU);
        if (menuFrame.Actived) {
            menuFrame.RefreshRedHeroList();
        }
    }

    //日常任务
    public static void RefreshDayTaskEffect() {
        //任务是说的日常任务，一开始副本只开了1-5，不存在有任务的情况
        if (SystemData.m_ucNowOrdinaryMapID == 1 && SystemData.m_ucNowOrdinaryEctypeIndex < 10) {
            return;
        }
        UI_CityMainLogic mainFrame = Mgr.UI.GetPanel<UI_CityMainLogic>(FrameID.FRAME_CITYMAIN);
        if (mainFrame.Actived) {
            mainFrame.RefreshTaskEffect();
        }
        MapEctypeMenu menuFrame = Mgr.UI.GetPanel<MapEctypeMenu>(FrameID.FRAME_ECTYPEMENU);
        if (menuFrame.Actived) {
            menuFrame.RefreshTaskEffect();
        }
    }
    /*****************主界面红点******************/
    //主界面Hero按钮红点
    public static bool BeRedMainHero() {
        // The || chain short-circuits, so checks after the first true one are not evaluated.
        return BeRedSuit() || BeRedCharm() || BeRedLord() || BeRedTreasure();
    }

    /// <summary>
    /// Always returns false; no charm condition is evaluated.
    /// </summary>
    public static bool BeRedCharm() {
        bool isRedSp = false;
        
        return isRedSp;
    }

    /// <summary>
    /// Below player level 22 this is always false. Otherwise the row for the next command level
    /// must exist, total ability must meet its requirement and the bag must hold at least its item
    /// count of item 40.
    /// </summary>
    public static bool BeRedLord() {
        bool isRedSp = false;
        //军衔等级需求检查
        if (SystemData.m_ucLevel < 22) {
            return isRedSp;
        }
        //解析可以晋升的军衔
        CData_Lords_Element LordCfg = CData_Lords.GetInstance().GetValue_ByLordLv(SystemData.m_ucCommandLv + 1);
        if (!LordCfg.GetError()) {
            //检查角色总战力
            int CurHeroAllAbility = GameUtility.GetInstance().GetAllAbility();
            if (LordCfg.m_NeedAllAbility <= CurHeroAllAbility
                && StaticMethod.GetItemNumInBag(40) >= LordCfg.m_OneTimeUseItemNum) {
                isRedSp = true;
            }
        }
        return isRedSp;
    }

    /// <summary>
    /// Treasure的红点有判断等级和副本，比较特殊，与功能判断不一致
    /// </summary>
    /// <returns></returns>
    public static bool BeRedTreasure() {
        bool isRedSp = false;
        if (SystemData.m_ucLevel < 9) {
            return isRedSp;
        }
        if (SystemData.m_ucNowOrdinaryEctypeIndex < 15) {
            return isRedSp;
        }
        for (int i = 0; i < SystemData.m_vecTreasure.Count; ++i) {
            int chipId = SystemData.m_vecTreasure[i];
            CData_Treasure_Element treasureElt = CData_Treasure.GetInstance().GetValue_ByTreasureIDAndTreasureChipID(i + 1, chipId + 1);
            if (treasureElt.GetError()) {
                continue;
            }
            if (treasureElt.m_NeedTreasureID != 0) {
                var treaureLst = CData_Treasure.GetInstance().GetValue_ByTreasureID(treasureElt.m_NeedTreasureID);
                // A prerequisite treasure counts as finished only when its collected count equals
                // the number of chip rows configured for it. Example: treasure 2 needs treasure 1,
                // which has 3 rows, so m_vecTreasure[0] must be 3.
                if (SystemData.m_vecTreasure[treasureElt.m_NeedTreasureID - 1] != treaureLst.Count) {
                    continue;
                }
            }
            if (StaticMethod.GetItemNumInBag(treasureElt.m_NeedItemID) >= treasureElt.m_NeedItemNum) {
                isRedSp = true;
                break;
            }
        }
        return isRedSp;
    }

    /// <summary>
    /// Walks the suit table in enumeration order, matching suit k to bit k of the owned-fashion
    /// mask. Because the mask is halved before each test, bit 0 is never tested. A badge needs an
    /// unowned suit of the main hero whose unlock item count is met.
    /// </summary>
    public static bool BeRedSuit() {
        bool isRedSp = false;
        //时装
        var SuitCfg = CData_Suit.GetInstance().GetAll();
        uint HaveFashion = SystemData.m_stFashion.m_uiHaveFashion;
        foreach (var kv in SuitCfg.Values) {
            // Example: mask 0b110. Suit 1 tests 0b11 (odd, owned), suit 2 tests 0b1 (owned) and
            // suit 3 tests 0 (not owned).
            HaveFashion = HaveFashion/2;
            int fashId = kv.m_SuitUnlockItem;
            if (HaveFashion%2 == 0
                && kv.m_HeroID == Data_HeroProperty.MainHeroID
                && GetItemNumInBag(fashId) >= kv.m_ItemNum) {
                    isRedSp = true;
                    break;
            }
        }
        return isRedSp;
    }

    /*****************英雄List红点******************/
    public static bool BeRedHeroList() {
        bool isRedSp = false;
        var hrTblCfg = CData_HeroAdd.GetInstance().GetAll();
        // The table is copied so the main hero can be added as a key without changing the config
        // dictionary. The added element is never read; it only makes the loop visit that id.
        var heroTblHaveCfg = new Dictionary<int, CData_HeroAdd_Element>(hrTblCfg);
        if (!heroTblHaveCfg.ContainsKey(Data_HeroProperty.MainHeroID)) {
            heroTblHaveCfg.Add(Data_HeroProperty.MainHeroID, new CData_HeroAdd_Element());
        }

        foreach (int heroId in heroTblHaveCfg.Keys) {
            if (SystemData.m_heroInfos.ContainsKey(heroId)) {
                if (BeRedHero(heroId)) {
                    isRedSp = true;
                    break;
                }
            } else if (BeRedCallHero(heroId)) {//未开启
                isRedSp = true;
                break;
            }
        }
        return isRedSp;
    }
    /*****************英雄未招募红点******************/
    public static bool BeRedCallHero(int heroId) {
        bool isRedSp = false;
        CData_HeroAdd_Element heroCfg = CData_HeroAdd.GetInstance().GetValue_ByID(heroId);
        //招募碎片是否足够
        if (StaticMethod.GetItemNumInBag(heroCfg.m_CostItemID1) >= heroCfg.m_CostItemNum1) {
            isRedSp = true;
        }
        return isRedSp;
    }
    /*****************英雄已招募红点******************/
    public static bool BeRedHero(int heroId) {
        return BeRedEquip(heroId) || BeRedSkill(heroId)
            || BeRedEvolution(heroId) || BeRedIntensify(heroId) || BeRedCheats(heroId); 
    }
    //装备栏红点
    public static bool BeRedEquip(int heroId) {
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId)) {
            return false;
        }

        UnitySystemConf.SystemData.HeroKeyInfo oneHeroInfo = SystemData.m_heroInfos[heroId];
        Class_HeroProperty heroSprPro = Data_HeroProperty.GetData().m_Data[heroId];
        int equipFlag = oneHeroInfo.m_heroEquips;

        for (int i = 0; i < 5; i++) {
            // Example: flags 22 (0b10110) leave bits 0 and 3 clear, so only slots 0 and 3 are
            // checked.
            if ((equipFlag%2) == 0) {
                var equipCfg = heroSprPro.m_equip[i];
                int nextEquipId = equipCfg.m_ItemID;
                //装备等级与英雄等级检测
                if (equipCfg.m_ItemLevel <= oneHeroInfo.m_heroLevel) {
                    if (SystemData.m_BagData.ContainsKey(nextEquipId)) {
                        return true;//背包里有出战的装备，玩家可直接穿戴
                    }

                    //背包的材料是否足够合成出战装备
                    bool isCanCompound = UIItemCompound.ShowCanCompose(nextEquipId, SystemData.m_BagData);
                    if (isCanCompound) return true;
                }
            }
            equipFlag = equipFlag/2;
        }
        return false;
    }

    public static bool BeRedSkill(int heroId) {
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId)) {
            return false;
        }

        var oneHeroInfo = UnitySystemConf.SystemData.m_heroInfos[heroId];
        var heroPro = Data_HeroProperty.GetData().m_Data[heroId];
        // The born-skill array is cloned, so overwriting slot 1 with the hero's own skill does not
        // change the shared config array.
        var controlSkillId = (int[])heroPro.m_heroInfo.m_BornSkill.Clone();
        controlSkillId[1] = (int)oneHeroInfo.m_uiSkillID; //第二个技能从HeroInfo里面拿

        //遍历每个主动技能
        for (int i = 1; i < 5; i++) {
            var oneNextSkillCfg = CData_Skill.GetInstance().GetValue_BySkillID(controlSkillId[i]);
            if (oneNextSkillCfg.GetError()) {
                ILog.WarnFormat("no Skill csv ,id={0}", new object[] { controlSkillId[i] });
                return false;
            }
            int nextSkillLvLimit = oneNextSkillCfg.m_MaxLvLimit; //技能下一阶段等级限制
            int skillLevel = oneHeroInfo.m_heroSkills[i-1];
            //技能经验条越界: 英雄等级 - 技能等级 > 当前英雄阶限制
            if (oneHeroInfo.m_heroStage >= oneNextSkillCfg.m_NeedEquipLv) { //有该技能
                // Example: hero level 40, skill level 10, limit 20. Then 40 - 10 = 30 > 20, so the
                // gold cost from GetSkillNeedGold decides the badge.
                if (oneHeroInfo.m_heroLevel - skillLevel > nextSkillLvLimit) {
                    //当前技能等级所需金币： 技能初始金币
                    int needGold = StaticMethod.GetSkillNeedGold(oneNextSkillCfg.m_NeedGold,
                                        oneNextSkillCfg.m_NeedGoldLv, skillLevel);
                    if (SystemData.m_uiGold >= needGold) {
                        return true;
                    }
                }
            }
        }
        return false;
    }

    /// <summary>
    /// 进阶的红点需要判断同个英雄上不同部位的装备，不能放到UIItemIntensiify里写，否则会非法计算
    /// </summary>
    /// <param name="heroId"></param>
    /// <returns></returns>
    public static bool BeRedEvolution(int heroId) {
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId)) {
            return false;
        }
        UnitySystemConf.SystemData.HeroKeyInfo oneHeroInfo = SystemData.m_heroInfos[heroId];
        int curQualityLv = oneHeroInfo.m_heroQuality;
        CData_HeroQuality_Element curEvolutionCfg = CData_HeroQuality.GetInstance().
            GetValue_ByIDAndQualityLv(heroId, curQualityLv);
        CData_HeroQuality_Element nextEvolutionCfg = CData_HeroQuality.GetInstance().
            GetValue_ByIDAndQualityLv(heroId, curQualityLv + 1);
        int evolutionMaxLimit = 60;
        var parameterCfg = CData_ParameterConfig.GetInstance().GetValue_ByIndex("MaxQualityLevel");
        if (!parameterCfg.GetError()) {
            evolutionMaxLimit = int.Parse(parameterCfg.m_Value);
        }
        if (!nextEvolutionCfg.GetError() && curQualityLv < evolutionMaxLimit) {//能进阶
            int needItemId = curEvolutionCfg.m_CostItemID;
            if (StaticMethod.GetItemNumInBag(needItemId) >= curEvolutionCfg.m_CostItemNum
                && StaticMethod.GetItemNumInBag(curEvolutionCfg.m_MaterialItemID) >= curEvolutionCfg.m_MaterialItemNum
                && GetMoneyNumById(curEvolutionCfg.m_MoneyID) >= curEvolutionCfg.m_Money) {

                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the player's balance for a currency id. Money_ID_None and ids outside the listed
    /// cases give 0. The two equipment currencies are cast to int.
    /// </summary>
    public static int GetMoneyNumById(int moneyId) {
        int moneyNum = 0;
        switch ((MoneyID)moneyId) {
            case MoneyID.Money_ID_None:
                break;
            case MoneyID.Money_ID_Diamond:
                moneyNum = SystemData.m_uiDamond;
                break;
            case MoneyID.Money_ID_Gold:
                moneyNum = SystemData.m_uiGold;
                break;
            case MoneyID.Money_ID_Fatigue:
                moneyNum = SystemData.m_ucFatigue;
                break;
            case MoneyID.Money_ID_ArenaGold:
                moneyNum = SystemData.m_uiArenaGold;
                break;
            case MoneyID.Money_ID_BossGold:
                moneyNum = SystemData.m_uiCursadeGold;
                break;
            case MoneyID.Money_ID_MedalGold:
                moneyNum = SystemData.m_uiMedalGold;
                break;
            case MoneyID.Money_ID_EquipMoney1:
                moneyNum = (int)SystemData.m_uiEquipMoney1;
                break;
            case MoneyID.Money_ID_EquipMoney2:
                moneyNum = (int)SystemData.m_uiEquipMoney2;
                break;
            default:
                break;
        }
        return moneyNum;
    }
    /// <summary>
    /// Checks the five equipment types 1-5 against m_heroEquipIntensify slots 0-4, so that list
    /// must hold at least five entries. A badge needs a next enhancement level, enough hero level
    /// and stage, and enough of its item and money.
    /// </summary>
    public static bool BeRedIntensify(int heroId) {
        bool isRedSp = false;
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId)) {
            return false;
        }
        UnitySystemConf.SystemData.HeroKeyInfo oneHeroInfo = SystemData.m_heroInfos[heroId];
        List<int> curEquipIntensifyLv = oneHeroInfo.m_heroEquipIntensify;

        for (int i = 1; i < 6; ++i) {
            var curStrenCfg = CData_EquipIntensify.GetInstance().GetValue_ByTypeAndIntenLv(i, curEquipIntensifyLv[i - 1]);
            var nextStrenCfg = CData_EquipIntensify.GetInstance().GetValue_ByTypeAndIntenLv(i, curEquipIntensifyLv[i - 1] + 1);
            // A type with neither a current nor a next row is skipped. A type that has only a
            // current row fails the next-row test below.
            if (curStrenCfg.GetError() && nextStrenCfg.GetError()) {
                continue;
            }
            if (!nextStrenCfg.GetError()                                    //还能继续强化
                && oneHeroInfo.m_heroLevel >= nextStrenCfg.m_Needlv         //英雄等级够
                && oneHeroInfo.m_heroStage >= nextStrenCfg.m_Needstage      //阶级够
                && GetItemNumInBag(nextStrenCfg.m_CostItemID1)
                            >= nextStrenCfg.m_CostItemNum1                  //道具够
                && StaticMethod.GetMoneyNumById(nextStrenCfg.m_MoneyID) >= nextStrenCfg.m_Money) {//金钱够
                isRedSp = true;
                break;
            }
        }

        return isRedSp;
    }

    /// <summary>
    /// A badge needs the feature to be open for this hero and either the order or one of the skills
    /// to be upgradable.
    /// </summary>
    public static bool BeRedCheats(int heroId) {
        bool isRedSp = false;
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId)) {
            return false;
        }
        UnitySystemConf.SystemData.HeroKeyInfo oneHeroInfo = SystemData.m_heroInfos[heroId];
        if (BeOpenCheats(heroId)) {
            //技能和战术分开
            if (BeCanCheatsOrderUp(heroId) || BeCanCheatsSkillUp(heroId)) {
                isRedSp = true;
            }
        }
        return  isRedSp;
    }

    /// <summary>
    /// The feature opens at the quality in the "HeroCheatsOpen" parameter. When that parameter is
    /// missing or not a number, openLv stays 0 (TryParse writes 0 on failure), so any quality of 0
    /// or more counts as open.
    /// </summary>
    public static bool BeOpenCheats(int heroId) {
        bool isOpen = false;
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId)) {
            return false;
        }
        UnitySystemConf.SystemData.HeroKeyInfo oneHeroInfo = SystemData.m_heroInfos[heroId];
        //获取开放战术配置开放内容
        var cOpenCfg = CData_ParameterConfig.GetInstance().GetValue_ByIndex("HeroCheatsOpen");
        int openLv = 0;
        if (!cOpenCfg.GetError()) {
            int.TryParse( cOpenCfg.m_Value, out openLv);
        }
        isOpen = oneHeroInfo.m_heroQuality >= openLv;
        return isOpen;
    }

    //检测能否升级战术
    public static bool BeCanCheatsOrderUp(int heroId) {
        bool isCanUp = false;
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId)) {
            return false;
        }
        UnitySystemConf.SystemData.HeroKeyInfo oneHeroInfo = SystemData.m_heroInfos[heroId];
        if (BeOpenCheats(heroId)) {
            int curCheatsLv = oneHeroInfo.m_ucCheatOrder;
            int totalLv = CData_HeroCheatsOder.GetInstance().GetValue_ByHeroId(heroId).Count;
            int nextCheatsLv = curCheatsLv + 1;
            if (nextCheatsLv <= totalLv) {
                CData_HeroCheatsOder_Element cfg = CData_HeroCheatsOder.GetInstance().GetValue_ByHeroIdAndCheatsOderLv(heroId, nextCheatsLv);
                if (!cfg.GetError()) {
                    if (oneHeroInfo.m_heroLevel >= cfg.m_NeedLv) {
                        int hadNum = GetMoneyNumById(51);
                        int needNum = cfg.m_Money;
                       if (hadNum >= needNum) {
                            int oder_numId  = cfg.m_OderItemID;
                            int hadOderNum = StaticMethod.GetItemNumInBag(oder_numId);
                            int needOderNum = cfg.m_OderItemNum;
                            if (hadOderNum >= needOderNum) {
                                int oder2_numId = cfg.m_OderItemID2;
                                int had2OderNum = StaticMethod.GetNum_ItemOrMoney(oder2_numId);
                                int need2OderNum = cfg.m_OderItemNum2;
                                if (had2OderNum >= need2OderNum) {
                                    isCanUp = true;
                                }
                           }
                       }
                    }
                }
            }
        }
        return isCanUp;
    }

    /// <summary>
    /// Rows are keyed by a 1-based skill slot, and keys outside m_vecCheatSkill are skipped. A slot
    /// only counts once the hero's order reaches that row's required order level. Costs grow every
    /// ten levels as base + (nextLv/10) * add. Example: next level 25, base 100, add 50 gives 200;
    /// next level 9 costs the base alone.
    /// </summary>
    public static bool BeCanCheatsSkillUp(int heroId) {
        bool isCanUp = false;
        if (!UnitySystemConf.SystemData.m_heroInfos.ContainsKey(heroId)) {
            return false;
        }
        UnitySystemConf.SystemData.HeroKeyInfo oneHeroInfo = SystemData.m_heroInfos[heroId];
        var cheatsCfg = CData_HeroCheats.GetInstance().GetValue_ByHeroId(heroId);
        foreach (var OneSkillCfg in cheatsCfg) {
            int index = OneSkillCfg.Key - 1;
            if (index < 0 || index >= oneHeroInfo.m_vecCheatSkill.Count) {
                continue;
            }
            int curCheatsOderLv = oneHeroInfo.m_ucCheatOrder;
            if (curCheatsOderLv < OneSkillCfg.Value.m_CheatsOderLv) { //在战术开放等级之前
                continue;
            }
            int hadSkillLv = oneHeroInfo.m_vecCheatSkill[index];
            int maxSkillLv = OneSkillCfg.Value.m_SkillLvLimited;
            int nextSkillLv = hadSkillLv + 1;
            if (nextSkillLv <= maxSkillLv) {//还可以升级
                int hadSkillMoney = StaticMethod.GetMoneyNumById(51);
                int needSkillMoney = OneSkillCfg.Value.m_Money + (nextSkillLv/10) * OneSkillCfg.Value.m_MoneyAdd;
                if (hadSkillMoney >= needSkillMoney) {
                    int skillNum_1 = OneSkillCfg.Value.m_SkillItemID;
                    int hadSkillNum  = StaticMethod.GetItemNumInBag(skillNum_1);
                    int needSkillNum = OneSkillCfg.Value.m_SkillItemNum + (nextSkillLv/10) * OneSkillCfg.Value.m_SkillItemNumAdd;
                    if (hadSkillNum >= needSkillNum) {
                        int skillNum_2 = OneSkillCfg.Value.m_SkillItemID2;
                        int had2SkillNum = StaticMethod.GetNum_ItemOrMoney(skillNum_2);
                        int need2SkillNum = OneSkillCfg.Value.m_SkillItemNum2 + (nextSkillLv/10) * OneSkillCfg.Value.m_SkillItemNumAdd2;
                        if (had2SkillNum >= need2SkillNum) {
                            isCanUp = true;
                            break;
                        }
                    }
                }
                
            }
        }
        return isCanUp;
    }
    //判断召唤界面有没有红点，遍历英灵召唤配置
    public static bool BeRedSummon() {
        bool isCanUp = false;
        //遍历英灵召唤唤化配置
        var AllSummonCfg = CData_Pet.GetInstance().GetAll();
        foreach (var one in AllSummonCfg) {
            if (BeRedSummonByID(one.Key)) {
                return true;
            }
        }
        return isCanUp;
    }

    /// 判断召唤List中有没有红点
    /// <param name="petId"></param>
    /// <returns></returns>
    public static bool BeRedSummonByID(int petId) {
        var summonHadDic = LeadSummon.Instance().m_SummonInfo;
        var summonAllCfg = CData_Pet.GetInstance().GetAll();
        if (!summonAllCfg.ContainsKey(petId)) {
            return false;
        }
        if (!summonHadDic.ContainsKey(petId)) { //未召唤
            // Every pass of this loop ends in break or return, so only the pet's first level row
            // in enumeration order decides. It needs the account level, the material (id in slot
            // 0, count in slot 1, skipped when null) and every required hero.
            foreach (var LvCfg in summonAllCfg[petId]) {
                if (LvCfg.Value.m_Lvlimite > SystemData.m_ucLevel)
                    break;
                if (LvCfg.Value.m_Material != null
                    && GetItemNumInBag(LvCfg.Value.m_Material[0]) < LvCfg.Value.m_Material[1])
                    break;
                //英雄需求
                bool isHeroHad = false;
                foreach (var heroId in LvCfg.Value.m_NeedHero) {
                    // isHeroHad is set when a required hero is missing from m_heroInfos, and it
                    // blocks the badge.
                    if (!SystemData.m_heroInfos.ContainsKey(heroId)) {
                        isHeroHad = true;
                        break;
                    }
                }
                if (isHeroHad) break;
                return true;
            }
        } else {                        //已召唤
            int curLv = summonHadDic[petId].m_ucPetLevel;
            int hadExp = (int)summonHadDic[petId].m_uiPetExp;
            var nowExpCfg = CData_PetExp.GetInstance().GetValue_ByPetLv(curLv);
            //检测限制
            bool isMax = nowExpCfg.m_AccountLvLimit > SystemData.m_ucLevel;
            if (isMax) {  //宠物本身是否已经达等级
                return false;
            }
            //宠物可升级
            var nextExpCfg = CData_PetExp.GetInstance().GetValue_ByPetLv(curLv + 1);
            if (nextExpCfg.GetError()) {
                return false;
            }
            // m_PetExp on the next row is compared as a total, so the shortfall is that value
            // minus the experience already held.
            int needExp = nextExpCfg.m_PetExp - hadExp;
            //检测葫芦数量
            int hadItemExp = 0;
            // Adds up the bag counts of up to three items named by the parameters
            // PetLevelUpItem1-3, each weighted by its item m_Value, and stops as soon as the total
            // covers the shortfall. Example: 500 needed, 3 of an item worth 100 plus 4 of one
            // worth 50 gives 500, so true.
            for (int i = 0; i < 3; i++) {
                var itemIdCfg = CData_ParameterConfig.GetInstance().
                            GetValue_ByIndex("PetLevelUpItem" + (i + 1));
                if (!itemIdCfg.GetError()) {
                    int itemId = int.Parse(itemIdCfg.m_Value);
                    var itemCfg = CData_Item.GetInstance().GetValue_ByItemID(itemId);
                    if (!itemCfg.GetError()) {
                        hadItemExp += GetItemNumInBag(itemId) * itemCfg.m_Value;
                        if (hadItemExp >= needExp) {
                            return true;
                        }
                    }
                }
            }
            
        }

        return false;
    }

    //主界面日常任务红点判断
    public static bool IsHasDayTask() {
        bool isHasDayTask = false;

        return isHasDayTask;
    }

    //进出地图
    public static  void BattleMapEnter() {
        MapFrame mapFrame = (Mgr.UI.GetFrame(FrameID.MAP_FRAME) as MapFrame);
        mapFrame.PlayMarkAnim = true;

        UISceneLoading.Instance.StartLoadScene("worldmap_" + Mgr.Prop.WorldMap.MapID, true, null, null);
    }
    //技能全提示信息（包括主动，被动，保底，天赋）
    public static string ShowSkillAllTip(int skillId, int skillLv) {
        string des = string.Empty;
        var endingSkillCfg = CData_Skill.GetInstance().GetValue_BySkillID(skillId);
        if (!endingSkillCfg.GetError()) {
            string skillDes = UIHeroSkills.GetInstance().CreatSkillDes(skillId, skillLv, true);
            des = endingSkillCfg.m_SkillTipText.Replace("/n", "\n") + "\n[ffd85a]" + skillDes + "[-]";
        }
        return des;
    }

    /// <summary>
    /// 根据经验值反推当前等级
    /// </summary>
    /// <param name="baseExp"></param>
    /// <param name="m_type"></param>
    /// <returns></returns>
    public static int GetNowLevelByExp(float baseExp, int m_type) {
        int exp = Mathf.RoundToInt(baseExp);

        //遍历查找
        var cfgDic = CData_Exp.GetInstance().GetValue_Bytype(m_type);
        int m_maxLv = cfgDic.Count;

        //达到返回最大等级
        var maxLvCfg = CData_Exp.GetInstance().GetValue_BytypeAndLevel(m_type, m_maxLv);
        if (maxLvCfg.GetError()) {
            return m_maxLv;
        }
        // Rows are scanned in enumeration order. The first threshold above exp gives that row's
        // level minus 1, and an exact match gives that level. Example with thresholds 0, 100, 250
        // for levels 1-3: exp 180 gives 2 and exp 250 gives 3. exp 300 gives 3 on the first row,
        // because it exceeds the top threshold.
        foreach (var expCfg in cfgDic.Values) {
            //未超当前阈值
            if (exp < expCfg.m_NeedExp) {
                return expCfg.m_Level - 1;
            } else if (exp == expCfg.m_NeedExp) {
                return expCfg.m_Level;
            }
            //已超过升级阈值
            if (exp > maxLvCfg.m_NeedExp) {
                return m_maxLv;
            }
        }
        return 0;
    }

    /// <summary>
    /// 击杀添加蓝量
    /// </summary>
    /// <param name="killer"></param>
    public static void AddMpByKill(GameObject killer) {
        if (!killer) {
            return;
        }
        HeroProperty killerHeroProp = killer.GetComponent<HeroProperty>();
        if (killerHeroProp == null || killerHeroProp.monsterType != 0) {//只给英雄加，怪物不加
            return;
        }

        //战斗中击杀子弹可补充点蓝
        int addMP = 0;
        var killAddMPCfg = CData_ParameterConfig.GetInstance().GetValue_ByIndex("BattleRestoreMp");
        if (!killAddMPCfg.GetError()) {
            addMP = int.Parse(killAddMPCfg.m_Value);
        }

        if (killerHeroProp == null) {
            return;
        }
        killerHeroProp.curMP += addMP;
        BattleNumberPool.Instance().CreateSimpleNum(killer, "ffff00", addMP);
    }


    /// <summary>
    /// 将指定GameObject加入列表
    /// </summary>
    /// <param name="obj"></param>
    /// <param name="List"></param>
    public static void AddGOjb2List(GameObject obj, List<GameObject> list) {
        if (obj == null || list == null) {
            return;
        }

        var num = list.Count;
        for (int i = 0; i < num; i++) {
            if (list[i] == obj) {
                return;
            }
        }
        list.Add(obj);
    }

    /// <summary>
    /// 根据合成表将底层依赖装备的可合成金币加入
    /// </summary>
    /// <param name="itemId"></param>
    /// <returns></returns>
    public static int GoldByCompound(int itemId) {
        int gold = 0;

        if (!UnitySystemConf.SystemData.m_BagData.ContainsKey(itemId)) {
            var cpsCfg = CData_Compose.GetInstance().GetValue_ByID(itemId);
            gold += cpsCfg.m_ComposePrice;

            //递归
            foreach (var needCpsgoods in cpsCfg.m_MaterialEquipID) {
                gold += GoldByCompound(needCpsgoods);
            }
        }

        return gold;
    }

    /// <summary>
    /// UI上按下英雄对话
    /// </summary>
    /// <param name="heroid"></param>
    public static void PlayHeroSound(int heroid)
    {
        CData_Hero_Element heroRaw = CData_Hero.GetInstance().GetValue_ByID(heroid);
        if (!heroRaw.GetError()
            && 0 < heroRaw.m_HeroSound.Length)
        {
            string[] sound_group = heroRaw.m_HeroSound.Split(';');
            if (0 < sound_group.Length)
            {
                // The integer overload of Random.Range excludes the maximum, so the index always
                // lies in 0..Length-1.
                int index_music = Mathf.FloorToInt(UnityEngine.Random.Range(0, sound_group.Length));
                MusicPlayer.StartPlayMusic(sound_group[index_music], false, 1.0f, true);
            }
        }
    }

    /// <summary>
    /// 获取id上绑定英雄，便于单一修改,找代码时通过此接口检索不完整
    /// </summary>
    /// <param name="go"></param>
    /// <param name="heroId"></param>
    public static void PressHeroIcon(GameObject go, int heroId) {
        var comp = go.GetComponent<UIherohead>();
        if (!comp) {
            comp = go.AddComponent<UIherohead>();
        }
        comp.m_heroId = heroId;
        UIEventListener.Get(go).onPress = comp.PressHeroIcon;
    }
	/// <summary>
    /// 获取军团pvp宝箱红点
    /// </summary>
    public static bool BeRedUnionPvpReward()
    {
        uint unionpoint = SystemData.m_UnionPVPInfo.m_uiBasePoint + (uint)SystemData.m_UnionPVPInfo.m_iExtraPoint;
        uint bitflag = SystemData.m_UnionInfo.m_uiBitFlag;
        var cfgs = CData_UnionBattlePointReward.GetInstance().GetAll();
        int nIndex = 0;
        foreach (var cfg in cfgs)
        {
            if (cfg.Value.m_NeedUnionBattlePoint > unionpoint)
                break;
            bool flag = CTools.Instance().GetBitFlag_UInt32(bitflag, nIndex + 16);
            if (flag == false)
            {
                return true;
            }
            nIndex++;
        }
        
        return false;
    }

    //获取敌人的站位
	public static int getEnemyTeamCfgPos(int slkid)
	{
	    if (SystemGlobal.isPVE())
	    {
	        var monsterCfgElt = CData_Monster.GetInstance().GetValue_ByID(slkid);
	        if (monsterCfgElt.GetError())
	            return 0;

	        var teamMonsterElt = CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterCfgElt.m_ModleID);
	        return teamMonsterElt.m_MonsterPose;
	    }

	    var monstercfgElt = CData_Hero.GetInstance().GetValue_ByID(slkid);

	    return monstercfgElt.m_Pose;
	}

    /// <summary>
    /// Same lookup as getEnemyTeamCfgPos but returns the head picture, with an empty string for a
    /// missing monster row.
    /// </summary>
    public static string getEnemyTeamCfgHeadSpr(int slkid)
    {
        if (SystemGlobal.isPVE())
        {
            var monsterCfgElt = CData_Monster.GetInstance().GetValue_ByID(slkid);
            if (monsterCfgElt.GetError())
                return string.Empty;

            var teamMonsterElt = CData_MonsterModle.GetInstance().GetValue_ByModleID(monsterCfgElt.m_ModleID);
            return teamMonsterElt.m_HeadPic;
        }

        var monstercfgElt = CData_Hero.GetInstance().GetValue_ByID(slkid);
        return monstercfgElt.m_HeadPic;
    }

    //获得当前玩家佩战的宠物ID
    public static byte GetCurPetID() {
        byte curPetID = SystemData.m_ucPetID;
        if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == 26) {
            curPetID = (byte)SystemData.m_CurVortexPetID;
        }
        return curPetID;
    }

    public static void SetCurPetID(int nPetID) {
        if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == 26) {
            SystemData.m_CurVortexPetID = nPetID;
        } else {
            SystemData.m_ucPetID = (byte)nPetID;
        }
    }

    /// <summary>
    /// True when any shop row's type has a pending refresh flag from ShopRefFlag.
    /// </summary>
    public static bool IsShopRed()
    {
        bool result = false;
        var ShopCfg = CData_ShopBrush.GetInstance().GetAll();
        foreach (var item in ShopCfg.Values)
        {
            //只判断刷新时间类型的红点，排除VIP类型，因为VIP类型进入商店也是没有红点的
            if (StaticMethod.ShopRefFlag(item.m_ShopType))
            {
                result = true;
                break;
            }
        }
        return result;
    }

    /// <summary>
    /// Records a visit for ShopRefFlag in PlayerPrefs under "ShopFlag_" + shop id + the player's
    /// uID. Listed shops store the server-zone day and hour as two digits each; other shops store
    /// "-1". Example: day 5, hour 14 stores "0514". A shop with no config row writes nothing.
    /// </summary>
    public static void SetOpenShopTime(int nShopID)
    {
        var ShopCfg = CData_ShopBrush.GetInstance().GetValue_ByShopType(nShopID);
        if (ShopCfg.GetError())
        {
            return;
        }
        string strFlag = ("ShopFlag_" + nShopID);
        string strValue = string.Empty;
        DateTime sevTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        switch (nShopID)
        {
            case 4:     //英雄试炼商店，分早中晚关闭三种情况
            case 3:     //功勋商店
            case 6:     //狩魔商店
            case 8:     //军团商店
            case 7:     //功能强化3
            case 5:     //死亡之塔商店
                {
                    string hour = (sevTime.Hour > 9) ? sevTime.Hour.ToString() : ("0" + sevTime.Hour.ToString());
                    string day = (sevTime.Day > 9) ? sevTime.Day.ToString() : ("0" + sevTime.Day.ToString());
                    strValue = day + hour;
                    break;
                }
            default:
                strValue = "-1";
                break;
        }
        PlayerPrefs.SetString(strFlag + SystemData.uID, strValue);
    }


    /// <summary>
    /// Reads back the visit from SetOpenShopTime; a missing value becomes -1. Then 0 is used as the
    /// record day and -1 as the record hour, because C# remainder keeps the dividend's sign. Both
    /// branches therefore treat a shop never opened as needing a badge, apart from the entrance
    /// check at the end.
    /// </summary>
    public static bool ShopRefFlag(int nShopID)
    {
        bool result = false;
        var ShopCfg = CData_ShopBrush.GetInstance().GetValue_ByShopType(nShopID);
        if (ShopCfg.GetError())
        {
            return false;
        }
        string strFlag = ("ShopFlag_" + nShopID);
        string strValue = PlayerPrefs.GetString(strFlag + SystemData.uID);
        DateTime sevTime = CTools.Instance().TransTimeToServerZone((int)CTools.Instance().GetSeverTime());
        int nRecord = -1;
        if (!string.IsNullOrEmpty(strValue))
        {
            nRecord = int.Parse(strValue);
        }
        switch (nShopID)
        {
            case 4:
            case 7:
            case 5:
                {//分早中晚关闭三种情况
                    int timestamp = 0;
                    // Finds the latest configured hour boundary already reached. Example: hours
                    // {9, 12, 18}. At hour 13 the boundary is 12, at hour 20 it is 18, and before
                    // 9 it is 9.
                    for (int i = 0; i < ShopCfg.m_Time.Length; i++)
                    {
                        int iTimestamp_ex = ShopCfg.m_Time[0];
                        if (i > 0)
                        {
                            iTimestamp_ex = ShopCfg.m_Time[i - 1];
                        }
                        if (sevTime.Hour < ShopCfg.m_Time[i])
                        {
                            timestamp = iTimestamp_ex;
                            break;
                        }
                        else if (sevTime.Hour >= ShopCfg.m_Time[ShopCfg.m_Time.Length - 1])
                        {
                            timestamp = ShopCfg.m_Time[ShopCfg.m_Time.Length - 1];
                            break;
                        }

                    }
                    // The record splits back into day and hour. Example: "0510" gives day 5 and
                    // hour 10, so on day 5 at hour 13 the boundary 12 > 10 shows the badge. Only
                    // the day of month is compared, not month or year.
                    int nDay = nRecord / 100;
                    int nTime = nRecord % 100;
                    //刷新且开启
                    if (nDay != sevTime.Day)
                        result = true;
                    else if (timestamp > nTime)
                        result = true;
                    else
                        result = false;
                }
                break;

            case 6:
            case 8:
                {
                    // These shops open once a day at their first configured hour. The badge shows
                    // when the open hour has passed today with an earlier recorded hour, or when
                    // the day has changed and the recorded hour was before the open hour.
                    int nOpenTime = ShopCfg.m_Time[0];
                    int nDay = nRecord / 100;
                    int nTime = nRecord % 100;
                    //首次开启 刷新时间已经过 上次刷新配置时间早于当前开启时间
                    if (nDay == sevTime.Day && sevTime.Hour >= nOpenTime && nTime < nOpenTime)
                        result = true;
                    //跨天进去
                    else if (nDay != sevTime.Day && nTime < nOpenTime)
                        result = true;
                }
                break;
            default:
                result = false;
                break;
        }
        //商店入口未开放时不显示商店页签，红点也不计入
        bool bCanOpen = (Mgr.UI.GetPanel<CShopMgr>(FrameID.FRAME_SHOPMGR).CheckCanOpen((CShopMgr.enShopType)ShopCfg.m_ShopEntrance) == 0);
        return result && bCanOpen;
    }

    //获取怪物或英雄战斗站位，根据敌人的slkid
    public static string getEnemyTeamCfgUnitName(int slkid, out float bodyscale, out int monstype, out int posidx)
    {
        bodyscale = 1f;
        monstype = 1;
        posidx = 1;
        if (SystemGlobal.isPVE())
        {
            CData_Monster_Element monstercfgElt = CData_Monster.GetInstance().GetValue_ByID(slkid);
            if (monstercfgElt.GetError())
                return string.Empty;

            var teamMonsterElt = CData_MonsterModle.GetInstance().GetValue_ByModleID(monstercfgElt.m_ModleID);
            bodyscale = teamMonsterElt.m_Scale;
            monstype = monstercfgElt.m_MonsterType;
            posidx = teamMonsterElt.m_MonsterPose;
            
            return teamMonsterElt.m_UnitName;
        }

        var monstercfgElt2 = CData_Hero.GetInstance().GetValue_ByID(slkid);
        posidx = monstercfgElt2.m_Pose;
        return monstercfgElt2.m_UnitName;
    }

    //获取当前战斗中使用的枪body
    public static int getBattleCurGunID() {
        int gunID = 0;
        if (SystemGlobal.isNormalPVP()) {
            gunID = SystemData.m_GurPVPSelGun;
        }else if (SystemGlobal.isMorePVP()) {
                switch (SystemGlobal.s_morePvpBattleType) {
                    case subMorePvpBattleType.BaType_NONE:
                        break;
                    case subMorePvpBattleType.BaType_MOREPVP:
                        gunID = SystemData.m_PVPMoreHeroGunID;
                        break;
                    case subMorePvpBattleType.BaType_GroupBattle:
                        gunID = SystemData.m_CurUnionPVPAttGunID;
                        break;
                    case subMorePvpBattleType.BaType_GroupFinal:
                        gunID = SystemData.m_CurFinalAttGunID;
                        break;
                    default:
                        break;
                }
        } else if (Mgr.Prop.WorldMap.Config.m_EctypeDifficulty == 26) {
            gunID = SystemData.m_CurVortexGunID;
        }
        return gunID;
    }

    #region 渠道相关
    //获取配置的渠道ID
    public static int getChannelID() {
        int m_nChannelID = 0;
        string strExtra = string.Empty;
        strExtra = "AndroidChanelID";
      
        if (!string.IsNullOrEmpty(strExtra))
        {
            var xChanelIDCfg = CData_ParameterConfig.GetInstance().GetValue_ByIndex(strExtra);
            if (!xChanelIDCfg.GetError())
            {
                int.TryParse(xChanelIDCfg.m_Value, out m_nChannelID);
            }
        }
        return m_nChannelID;
    }
    #endregion

    /// <summary>
    /// Copies the ranking entry's identity fields. m_uiVal is set to the union battle point total,
    /// extra plus base, cast to uint.
    /// </summary>
    public static PoolHeroDataDB_Simple ToPoolHeroDataDB_Simple(PoolUnionPointTopTen en) {
       PoolHeroDataDB_Simple result = new PoolHeroDataDB_Simple(){
            m_uiAccountID=en.m_uiAccountID,
            m_szSrcName=en.m_szSrcName,
            m_ucLevel=en.m_ucLevel,
            m_ucVIPLv=en.m_ucVIPLv,
            m_ucHeadID=en.m_ucHeadID,
            m_ucFrameID=en.m_ucFrameID,
            m_uiGroupID=en.m_uiGroupID,
            m_strGroupName=en.m_strGroupName,
            m_uiVal=(uint)(en.m_iGBattleExtraPoint+en.m_usGroupBattleBasePoint),
        };
       return result;
    }

    /// <summary>
    /// Camera.main returns the first enabled camera tagged MainCamera, or null when there is none.
    /// </summary>
    public static  Camera GetMain3DCamera() {
        return Camera.main;
    }

    /// <summary>
    /// Returns null when the UI root or its 2D camera object is missing. Otherwise it returns that
    /// object's Camera component.
    /// </summary>
    public static Camera GetUICamera()
    {
        if (null == Mgr.UI.Root || null == Mgr.UI.Root.ui_2D_Camera)
        {
            return null;
        }

        return Mgr.UI.Root.ui_2D_Camera.GetComponent<Camera>();
    }

    /// <summary>
    /// 貌似Unity3.5没有这个功能，故实现一个
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <param name="target"></param>
    /// <returns></returns>
    public static T AbsoluteGetComponent<T>(GameObject target) where T : Component
    {
        if (null == target)
        {
            return null;
        }

        // get component
        T comp = target.GetComponent<T>();
        if (null == comp)
        {
            comp = target.AddComponent<T>();
        }

        return comp;
    }
}
