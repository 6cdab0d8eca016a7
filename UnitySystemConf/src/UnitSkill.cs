/*
 * Serializable UnitSkillBase subclass that adds no members of its own.
 */
using System;
using UnitySystemConf;
using UnityEngine;
 
[Serializable]
public class UnitSkill: UnitySystemConf.UnitSkillBase {
}
