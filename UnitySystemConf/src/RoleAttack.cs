/*
 * A serializable RoleAttackBase subclass: Start calls Init with 1.0, and getRoleAttack returns
 * null for any argument.
 */
using UnityEngine;
using System;
using Random = UnityEngine.Random;




[System.Serializable]
public class RoleAttack : UnitySystemConf.RoleAttackBase
{
    public RoleAttack()
    {

    }

    void Start()
    {
        Init(1.0f);


    }

    public RoleAttack getRoleAttack(UnitySystemConf.RoleAttackBase ba)
    {
        return null;
    }
}
