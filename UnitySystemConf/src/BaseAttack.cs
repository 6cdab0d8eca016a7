/*
 * Empty subclass that makes UnitySystemConf.BaseAttackBase available under the global name
 * BaseAttack.
 */
using UnityEngine;

public class BaseAttack : UnitySystemConf.BaseAttackBase {
}
