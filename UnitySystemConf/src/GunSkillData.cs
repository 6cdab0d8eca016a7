/*
 * Answers questions about the player's guns by combining a list of per-gun levels with static
 * config tables, and builds the 3D gun models shown in the UI. GunSkillData is a lazily created
 * shared instance whose gunData list is indexed by gun ID minus one, with a level of 0 read as not
 * owned. Its methods compare those levels with the skill, skill-level, master and attribute tables
 * to give ownership, evolution state, names, skill IDs, master level, attribute text and upgrade
 * checks. GunSkillModel loads a model asynchronously, parents it under a UI node, and asks
 * GunSkillData for a dimmed material per renderer when the gun is not owned. GunSkillModelMgr
 * keeps a list of these models, refreshes the first four by gun IDs 1 to 4, and releases them
 * together.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Game;

/// <summary>
/// 枪械技能数据的接口类
/// 外部调用，先获取实例：
/// GunSkillData.GetInstance()
/// 然后通过ID获取具体的数据：
/// GunSkillData.GetInstance().GetGunLvByID()
/// </summary>
public class GunSkillData
{
    /// <summary>
    /// Created on the first GetInstance call; an object made with the public constructor is a
    /// separate instance and not this shared one.
    /// </summary>
    private static GunSkillData m_Instance;

    /// <summary>
    /// The entry for gun ID n sits at index n-1, and m_ucGunLv is its level, 0 meaning not owned;
    /// this class only reads the list.
    /// </summary>
    public List<GunInfo> gunData = new List<GunInfo>();
    public GunSkillData()
    {
    }
    /// 获取对象
    public static GunSkillData GetInstance()
    {
        if (m_Instance == null)
        {
            m_Instance = new GunSkillData();
        }
        return m_Instance;
    }


    /// 获取等级
    /// <returns>The lv by I.</returns>
    /// <param name="ID">I.</param>
    /// 枪械id
    public byte GetGunLvByID(int id)
    {
        // Non-positive IDs are clamped to 1, so GetGunLvByID(0) and GetGunLvByID(-5) both return
        // gun 1's level.
        if (id <= 0)
        {
            id = 1;
        }
        // An ID past the end returns 0, the same value as an unowned gun; with 3 entries, ID 4
        // gives 0.
        if (gunData.Count < id)
        {
            return 0;
        }
        return gunData[id - 1].m_ucGunLv;
    }
    /// <summary>
    /// 是否有枪
    /// </summary>
    /// <returns></returns>
    public bool GetBeHaveGun()
    {
        // Stops at the first gun with a level above zero; an empty list gives false.
        bool bHave = false;
        foreach(GunInfo info in gunData)
        {
            if(info.m_ucGunLv > 0)
            {
                bHave = true;
                break;
            }
        }
        return bHave;
    }
    /// <summary>
    /// 获取第一把已拥有的枪械ID
    /// </summary>
    /// <returns></returns>
    public int GetBeHaveGunID()
    {
        // index is the 1-based position of the first owned gun. For levels [0,0,2] it ends at 3;
        // for [0,0] the loop runs out at 3, which exceeds Count, so 0 is returned for none.
        int index = 1;
        foreach (GunInfo info in gunData)
        {
            if (info.m_ucGunLv > 0)
            {
                break;
            }
            ++index;
        }
        if(index > gunData.Count)
        {
            index = 0;
        }
        return index;
    }


    /// 某把枪枪械是否解锁
    /// <returns><c>true</c> if this instance is gun hava the specified gunID; otherwise, <c>false</c>.</returns>
    public bool IsGunHave(int gunID)
    {
        bool isHave = false;
        // Uses the clamping in GetGunLvByID, so IsGunHave(0) reports on gun 1.
        if (GetGunLvByID(gunID) > 0)
        {
            isHave = true;
        }
        return isHave;
    }

    /// 获取已拥有枪的数量
    /// <returns>The ways have gun number.</returns>
    public int GetHaveGunCount()
    {
        int number = 0;
        foreach (GunInfo info in gunData)
        {
            if (info.m_ucGunLv > 0)
            {
                number++;
            }
        }
        return number;
    }

    /// 所有枪械的总等级
    /// <returns>The all gun L.</returns>
    public int GetAllGunLV()
    {
        // Unowned guns add 0, so the sum is the total level of owned guns; the master level below
        // is derived from it.
        int number = 0;
        for (int i = 0; i < gunData.Count; i++)
        {
            number += gunData[i].m_ucGunLv;
        }
        return number;
    }
    /// <summary>
    /// 枪械是否已是最后等级
    /// </summary>
    /// <param name="gunID">枪械ID</param>
    /// <returns></returns>
    public bool IsLastGunLV(int gunID)
    {
        // Looks up the config row for the next level; if there is no such row, the current level
        // counts as the last. A gun at level 5 asks for level 6.
        CData_GunSkillLevel_Element elem = CData_GunSkillLevel.GetInstance().GetValue_ByGunIDAndGunSillLv(gunID, GetGunLvByID(gunID)+1);
        if(elem.GetError())
        {
            return true;
        }
        return false;
    }
    /// 获取枪械系统当前等级
    /// <returns>The cur master lv.</returns>
    public int GetCurMasterLv()
    {
        // The master level is the number of master rows whose required total is at or below the
        // current total, so key order does not matter. With thresholds 5, 10, 20 and a total of 12
        // the result is 2.
        int allGunLv = GetAllGunLV();
        int curTur = 0;
        Dictionary<int, CData_GunsMaster_Element> allData = CData_GunsMaster.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_GunsMaster_Element> node in allData)
        {
            if (node.Value.m_NeedTatalLv <= allGunLv)
            {
                curTur++;
            }
        }
        return curTur;
    }

    /// 通过枪械等级获取枪械系统等级
    /// <returns>The current tur by gun lv.</returns>
    /// <param name="gunLv">Gun lv.</param>
    public int GetCurMasterLvByGunLv(int gunLv)
    {
        // The same count as GetCurMasterLv, but for a total supplied by the caller.
        int curTur = 0;
        Dictionary<int, CData_GunsMaster_Element> allData = CData_GunsMaster.GetInstance().GetAll();
        foreach (KeyValuePair<int, CData_GunsMaster_Element> node in allData)
        {
            if (node.Value.m_NeedTatalLv <= gunLv)
            {
                curTur++;
            }
        }
        return curTur;
    }
    /// <summary>
    /// 否枪械系统已经升级
    /// </summary>
    /// <returns></returns>
    public bool IsMasterUp()
    {
		int allGunLv = GetAllGunLV();

		// With a total of 0 there is no earlier total to compare against.
		if (allGunLv == 0) {
			return false;
		}

        int allCurMasterLv = GetCurMasterLv();
        // True when the last single level point crossed a threshold. With thresholds 5 and 10, a
        // total of 10 gives 2 against 1 at total 9, so true; a total of 11 gives 2 against 2, so
        // false.
        int preMasterLv = GetCurMasterLvByGunLv(allGunLv - 1);
        if (allCurMasterLv == (preMasterLv + 1))
        {
            return true;
        }
        return false;
    }
    /// 通过枪械ID得到枪械名称
    /// <returns>The gun name by I.</returns>
    /// <param name="gunID">Gun I.</param>
    public string GetGunNameByID(int gunID)
    {
        // A missing config row gives an empty name; otherwise the evolved name is used once the
        // level reaches m_EvolutionLv.
        CData_Gunskill_Element skillElem = CData_Gunskill.GetInstance().GetValue_ByGunID(gunID);
        if (skillElem.GetError())
        {
            return string.Empty;
        }
        int gunLv = GetGunLvByID(gunID);
        if (gunLv >= skillElem.m_EvolutionLv)
        {
            return skillElem.m_EvolutionGunName;
        }
        return skillElem.m_GunName;
    }
    
    /// 通过枪Id和枪等级来获取枪名称
    /// <returns>The gun name.</returns>
    /// <param name="gunID">Gun I.</param>
    /// <param name="level">Level.</param>
    public string GetGunName(int gunID, int level)
    {
        // Same rule as GetGunNameByID, but with a level supplied by the caller, so it can name
        // levels the player has not reached.
        CData_Gunskill_Element skillElem = CData_Gunskill.GetInstance().GetValue_ByGunID(gunID);
        if (skillElem.GetError())
        {
            return string.Empty;
        }
        if (level >= skillElem.m_EvolutionLv)
        {
            return skillElem.m_EvolutionGunName;
        }
        return skillElem.m_GunName;
    }

    /// 枪械是否已进化
    /// <returns><c>true</c>, if gun evolution was ised, <c>false</c> otherwise.</returns>
    /// <param name="gunID">Gun I.</param>
    public bool IsgunEvolution(int gunID)
    {
        int gunLv = GetGunLvByID(gunID);
        // With no config row the gun counts as not evolved.
        CData_Gunskill_Element skillElem = CData_Gunskill.GetInstance().GetValue_ByGunID(gunID);
        if (skillElem.GetError())
        {
            return false;
        }
        if (gunLv >= skillElem.m_EvolutionLv)
        {
            return true;
        }
        return false;
    }
    /// 获取枪械技能ID
    /// <returns>The gun skill I.</returns>
    /// <param name="gunID">Gun I.</param>
    public int GetGunSkillIDByGunID(int gunID)
    {
        // Returns 0 with no config row, the evolved skill at or above m_EvolutionLv, and the base
        // skill below it.
        CData_Gunskill_Element skillElem = CData_Gunskill.GetInstance().GetValue_ByGunID(gunID);
        if (skillElem.GetError())
        {
            return 0;
        }
        int gunLv = GetGunLvByID(gunID);
        if (gunLv >= skillElem.m_EvolutionLv)
        {
            return skillElem.m_EvolutionKillID;
        }
        return skillElem.m_GunskillID;
    }


    /// 对技能ID获取进化后的技能ID
    /// <returns>The evolution gun skill I.</returns>
    /// <param name="gunID">Gun I.</param>
    public int GetEvolutionGunSkillIDByGunID(int gunID)
    {
        CData_Gunskill_Element skillElem = CData_Gunskill.GetInstance().GetValue_ByGunID(gunID);
        if (skillElem.GetError())
        {
            return 0;
        }
        // Returns the evolved skill ID whatever level the gun is at.
        return skillElem.m_EvolutionKillID;
    }
    /// 获取枪械描述
    /// <returns>The gun skill despB y I.</returns>
    /// <param name="gunID">Gun I.</param>
    /// <param name="bIsEvolution">If set to <c>true</c> b is evolution.</param>
    public string GetGunSkillDespByID(int gunID, bool bIsEvolution = false)
    {
        // The current skill is always looked up first and is replaced when bIsEvolution is set;
        // the error check applies to whichever element is kept. For an already evolved gun, both
        // paths give the evolved skill.
        CData_Skill_Element skillElem = CData_Skill.GetInstance().GetValue_BySkillID(GetGunSkillIDByGunID(gunID));
        if (bIsEvolution)
        {
            skillElem = CData_Skill.GetInstance().GetValue_BySkillID(GetEvolutionGunSkillIDByGunID(gunID));
        }
        if (skillElem.GetError())
        {
            return string.Empty;
        }
        return skillElem.m_SkillTipText;
    }
    /// <summary>
    /// 枪械伤害描述
    /// </summary>
    /// <param name="gunID"></param>
    /// <param name="gunLv"></param>
    /// <returns></returns>
    public string GetGunHurtDespByIDAndGunLv(int gunID, int gunLv)
    {
		// The skill follows the gun's current evolution state, while the level passed on is the
		// caller's gunLv.
		int skillId = GetGunSkillIDByGunID (gunID);
		return UIHeroSkills.GetInstance().CreatSkillDes(skillId, gunLv, true);

    }

    //////////////枪械升级相关数据///////////////////
    /// <summary>
    /// 是否是枪械系统的最后等级
    /// </summary>
    /// <returns></returns>
    public bool IsLastMasterLv()
    {
        // If there is no row for the next master level, the current master level is the last.
        CData_GunsMaster_Element elem = CData_GunsMaster.GetInstance().GetValue_ByMasterLv(GetCurMasterLv() + 1);
        if(elem.GetError())
        {
            return true;
        }
        return false;
    }
    /// 获取枪械系统下一等级所需等级
    /// <returns>The next master need lv.</returns>
    public int GetNextMasterNeedLv()
    {
        // Returns 0 at the last master level.
        CData_GunsMaster_Element elem = CData_GunsMaster.GetInstance().GetValue_ByMasterLv(GetCurMasterLv() + 1);
        if (elem.GetError())
        {
            return 0;
        }
        return elem.m_NeedTatalLv;
    }

    /// 枪械系统总属性
    /// <returns>The master promotion.</returns>
    /// <param name="bIsCurMaster">If set to <c>true</c> b is current master.</param>
    public string GetMasterPromotion(bool bIsCurMaster, bool bPopWindow = false)
    {
        string strColor = string.Empty;
        // The value color comes from the "GunMainProValColor" parameter and stays empty if that
        // row is missing.
        CData_ParameterConfig_Element paraElems = CData_ParameterConfig.GetInstance().GetValue_ByIndex("GunMainProValColor");
        if (!paraElems.GetError())
        {
            strColor = paraElems.m_Value;
        }
        string proStr = string.Empty;
        // bIsCurMaster selects the current master row and otherwise the next one; bPopWindow first
        // moves the base back by one.
        int preSysOffset = (bIsCurMaster) ? 0 : 1;
        int curSysLv = bPopWindow? GetCurMasterLv() - 1 : GetCurMasterLv();

        // At master level 0 the current view uses row 1 so it still lists attributes; the
        // next-level view also reaches row 1 as 0 + 1.
        if (curSysLv == 0 && bIsCurMaster)
        {
            curSysLv = 1;
        }

        CData_GunsMaster_Element elem = CData_GunsMaster.GetInstance().GetValue_ByMasterLv(curSysLv + preSysOffset);
        if (elem.GetError())
        {
            return proStr;
        }
        // Scans attribute indices 0 to 39 and lists each one whose value in this row is nonzero.
        for (int i = 0; i < 40; i++)
        {
            if (elem.GetEnumAttr(i) != 0)
            {
                // The enum name without its first three characters is the key into the
                // attribute-name table; if no row is found, the trimmed enum name is shown.
                string proPeopoerty = ((CData_GunsMaster_Element.emAttr)i).ToString().Remove(0, 3);
                CData_AttributeName_Element attrNameElem = DataHelper.GetValue_ByIndex_AttributeName(proPeopoerty);
                if (!attrNameElem.GetError())
                {
                    proPeopoerty = attrNameElem.m_Name;
                }
                proStr += proPeopoerty;
                string strPrimary = string.Empty;
                int preSysOffsetPop = (bPopWindow) ? 1 : 0;

                // Values are printed unless the current view is at the starting level, which is 0
                // normally and 1 in popup mode because of the shift by one; that case prints " +
                // 0". The next-level view always prints values.
                if (GetCurMasterLv() != preSysOffsetPop || !bIsCurMaster)
                {
                    if (bIsCurMaster)
                    {
                        // The current view draws values in white, overriding the configured color
                        // for every row of this call.
                        strColor = "FFFFFF";
                    }
                    // Each value is wrapped as "[color]   +value[-]", a color tag understood by
                    // the UI text.
                    strPrimary = "[" + strColor + "]   +" + elem.GetEnumAttr(i) + "[-]";
                }
                else
                {
                    strPrimary = " +   0";
                }

                proStr += strPrimary;
                proStr += "\n";
            }
        }
        return proStr;
    }
    /// <summary>
    /// Lists the attributes of a master row, with no text at the last master level. Without
    /// bShowColor it uses the previous row, and with it the current row; at master level 3 these
    /// are rows 2 and 3, and a result of 0 is raised to row 1.
    /// </summary>
    public string GetPreMasterPromotion(bool bShowColor = false)
    {
        string strColor = string.Empty;

        CData_ParameterConfig_Element paraElems = CData_ParameterConfig.GetInstance().GetValue_ByIndex("GunMainProValColor");
        if (!paraElems.GetError())
        {
            strColor = paraElems.m_Value;
        }

        string proStr = string.Empty;
        if (IsLastMasterLv())
        {
            return proStr;
        }
        int tempOff = bShowColor ? 1 : 0;
        int curSysLv = GetCurMasterLv() - 1 + tempOff ;
        if((curSysLv) == 0)
        {
            curSysLv = 1;
        }

        CData_GunsMaster_Element elem = CData_GunsMaster.GetInstance().GetValue_ByMasterLv(curSysLv);
        if (elem.GetError())
        {
            return proStr;
        }

        for (int i = 0; i < 40; i++)
        {
            if (elem.GetEnumAttr(i) != 0)
            {
                string proPeopoerty = ((CData_GunsMaster_Element.emAttr)i).ToString().Remove(0, 3);
                CData_AttributeName_Element attrNameElem = DataHelper.GetValue_ByIndex_AttributeName(proPeopoerty);
                if (!attrNameElem.GetError())
                {
                    proPeopoerty = attrNameElem.m_Name;
                }
                proStr += proPeopoerty;
                string strPrimary = string.Empty;
                // At master level 0 each listed attribute is shown as " +   0".
                if (GetCurMasterLv() != 0)
                {
                    if (!bShowColor)
                    {
                        // Without bShowColor the values are drawn in white.
                        strColor = "FFFFFF";
                    }
                    strPrimary = "[" + strColor + "]   +" + elem.GetEnumAttr(i) + "[-]";
                }
                else
                {
                    strPrimary = " +   0";
                }

                proStr += strPrimary;
                proStr += "\n";
            }
        }
        return proStr;
    }

    /// <summary>
    /// Returns 0 when the gun can be upgraded, and otherwise the code of the first failed check, in
    /// this order: config row or last level, items, gold, player level.
    /// </summary>
    public int IsGunCanUp(int gunID)
    {
        int gunLv = GetInstance().GetGunLvByID(gunID);
        // The gun is at its last level when the count of level rows for this gun equals level + 1;
        // with 6 rows, level 5 counts as last.
        bool bIsLastGunLv = (CData_GunSkillLevel.GetInstance().GetValue_ByGunID(gunID).Count == (gunLv + 1));

        // The row for the current level holds the cost of upgrading from it.
        CData_GunSkillLevel_Element elem = CData_GunSkillLevel.GetInstance().GetValue_ByGunIDAndGunSillLv(gunID, gunLv);

        if (elem.GetError() || bIsLastGunLv)
        {
            return 10058;
        }

        // In each item array, element 0 is the item ID and element 1 is the count required.
        int itemCun1 = StaticMethod.GetItemNumInBag(elem.m_NeedItem1[0]);
        int itemCunt2 = StaticMethod.GetItemNumInBag(elem.m_NeedItem2[0]);

        int gold = UnitySystemConf.SystemData.m_uiGold;

        if (itemCun1 < elem.m_NeedItem1[1] || itemCunt2 < elem.m_NeedItem2[1])
        {
            return 10201;
        }

        if (gold < elem.m_Needmoney)
        {
            return 10200;
        }

        if (UnitySystemConf.SystemData.m_ucLevel < elem.m_NeedLv)
        {
            return 10067;
        }
        return 0;
    }

    /// <summary>
    /// An owned gun gets back the same material unchanged. Otherwise each call makes a new copy
    /// that uses the outlined alpha shader, a dark translucent color and a fully transparent
    /// outline.
    /// </summary>
    public Material GetMaterialByActive(bool bActive, Material material)
    {
        Material tempMat;
        if (bActive)
        {
            tempMat = material;
        }
        else
        {
            Shader shader;
            tempMat = new Material(material);

            shader = Shader.Find("MatCap/Detail Outlined Alpha");
            tempMat.shader = shader;

            // "_Color" and "_OutlineColor" are properties of the shader set just above; only the
            // outline's alpha changes, and its RGB is kept.
            tempMat.SetVector("_Color", new Vector4(0, 0, 0, 0.7647059f));
            Color clr = tempMat.GetColor("_OutlineColor");
			clr.a = 0f;
			tempMat.SetVector("_OutlineColor", new Vector4(clr.r, clr.g, clr.b, clr.a));


        }
        return tempMat;
    }
}



///////////////枪械模型相关//////////////


/// 枪械装载模型
/// 主要用于主界面的枪械栏的加载
public class GunSkillModel
{
    /// <summary>
    /// Null until the load callback runs; SetGunEffect and SetVisible return early while it is
    /// null.
    /// </summary>
    public GameObject gunModel;
    // 每个渲染器的原始材质
    private Dictionary<Renderer, Material> originalMats = new Dictionary<Renderer, Material>();
    // 枪械的模型名称
    public string modelName;
    // 模型需要放置的固定UIWidget底板
    public UIWidget backgroundObject;
    // 模型需要装载的父节点
    public GameObject parent;
    // 当前枪械是否激活
    public bool isGunHave;

    /// <summary>
    /// Only stores the settings; Create must be called to start loading the model.
    /// </summary>
    public GunSkillModel(string modelName, UIWidget backgroundObject, GameObject parent, bool isGunHave)
    {
        this.modelName = modelName;
        this.backgroundObject = backgroundObject;
        this.parent = parent;
        this.isGunHave = isGunHave;
    }

    public void Create()
    {
        // CreateModel runs as the callback when the resource load finishes.
        Game.ResourceManager.Instance.AddTaskLoad(modelName, CreateModel);
    }

    private void CreateModel(UnityEngine.Object obj)
    {
        // A failed load leaves gunModel null.
        if (obj == null)
            return;

        gunModel = GameObject.Instantiate(obj, Vector3.zero, Quaternion.identity) as GameObject;
		// If the prefab has an EmenyTeamAI component, it is disabled so that the display model
		// does not run it.
		EmenyTeamAI tarTeam = gunModel.GetComponent <EmenyTeamAI>();
		if (tarTeam != null) {
			tarTeam.enabled = false;
		}
        // Parents the model under the UI node, then resets its scale and position in that space.
        gunModel.transform.parent = parent.transform;
        gunModel.transform.localScale = new Vector3(1, 1, 1);
        gunModel.transform.localPosition = Vector3.zero;
        gunModel.transform.rotation = new Quaternion(0, 0, 0, 0);
		// Sets the model's render order relative to the background widget.
		ChangeRenderQueue.SetGoBeforeTarget (gunModel, backgroundObject);
        // Applies the ownership state given at construction; later changes go through
        // SetGunEffect.
        SetGunEffect(isGunHave);
		SetVisible (true);
    }

    /// 发光效果
    /// <returns><c>true</c>, if gun effect was set, <c>false</c> otherwise.</returns>
    /// <param name="bgunHave">If set to <c>true</c> bgun have.</param>
    public void SetGunEffect(bool bgunHave)
    {
        if (!gunModel)
        {
            return;
        }
        // The true argument includes renderers on inactive children.
        Renderer[] tmpRender = gunModel.GetComponentsInChildren<Renderer>(true);

        for (int j = 0; j < tmpRender.Length; j++)
        {
            // Moves every renderer to the GameUI layer on each call.
            tmpRender[j].gameObject.layer = (int)GameLayer.GameUI; //UI切换层
            Material tmpMat;
            // The first material seen for each renderer is cached, so each later call starts from
            // that original and not from a dimmed copy; this lets an owned gun get its original
            // look back.
            if (!originalMats.TryGetValue(tmpRender[j], out tmpMat))
            {
                tmpMat = tmpRender[j].material;
                originalMats[tmpRender[j]] = tmpMat;
            }
            tmpRender[j].material = GunSkillData.GetInstance().GetMaterialByActive(bgunHave, tmpMat);
        }

        // FindChild returns null when "GunEffect" is absent, so the transform is checked before
        // its gameObject is read. The glow is shown only for owned guns.
        Transform effect = gunModel.transform.FindChild("GunEffect");
        if (effect)
        {
            effect.gameObject.SetActive(bgunHave);
        }
    }

    /// <summary>
    /// Destroys the model; the cached original materials stay in originalMats.
    /// </summary>
    public void Release()
    {
        GameObject.Destroy(gunModel);
    }

    public void SetVisible(bool bVisible)
    {
        if (!gunModel)
        {
            return;
        }
        gunModel.SetActive(bVisible);
    }
}

public class GunSkillModelMgr
{
    /// <summary>
    /// Order matters, because SetGunModelEffect maps index i to gun ID i+1.
    /// </summary>
    private List<GunSkillModel> lGunSkill;


    public GunSkillModelMgr(UIWidget widget)
    {
        lGunSkill = new List<GunSkillModel>();
    }

    /// <summary>
    /// Adding a model that is already present does nothing.
    /// </summary>
    public void AddGunSillModel(GunSkillModel gunSkillModel)
    {
        if (!lGunSkill.Contains(gunSkillModel))
        {
            lGunSkill.Add(gunSkillModel);
        }
    }

    public void DelGunSkillModel(GunSkillModel gunSkillModel)
    {
        if (lGunSkill.Contains(gunSkillModel))
        {
            lGunSkill.Remove(gunSkillModel);
        }
    }

    /// <summary>
    /// Refreshes only the first four models, with gun IDs 1 to 4, marking each as owned when its
    /// level is nonzero; any later entries are left as they are.
    /// </summary>
    public void SetGunModelEffect()
    {
		if (lGunSkill.Count > 0) {
			lGunSkill [0].SetGunEffect (GunSkillData.GetInstance ().GetGunLvByID (1) != 0);
		}
		if (lGunSkill.Count > 1) {
			lGunSkill [1].SetGunEffect (GunSkillData.GetInstance ().GetGunLvByID (2) != 0);
		}
		if (lGunSkill.Count > 2) {
			lGunSkill [2].SetGunEffect (GunSkillData.GetInstance ().GetGunLvByID (3) != 0);
		}
		if (lGunSkill.Count > 3) {
			lGunSkill [3].SetGunEffect (GunSkillData.GetInstance ().GetGunLvByID (4) != 0);
		}
    }

    /// <summary>
    /// Releases every model, then empties the list so it can be filled again.
    /// </summary>
    public void RemoveAll()
    {
        foreach (GunSkillModel temp in lGunSkill)
        {
            temp.Release();
        }
        lGunSkill.Clear();
    }
}
