/*
 * Base for bullet-firing components. A static pool shared by all instances hands out an inactive
 * bullet whose name matches the prefab and scale, or else loads the prefab through ResourceManager
 * when CGMCmd.s_BulletRes is set and falls back to an empty placeholder. createBullet places the
 * bullet at a fire point from roleAtt relative to the tagob unit and turns it to face tagtUnit's
 * hit point; StartBullet1, 2 and 3 each then adjust its rotation. UpdateAllBullets ticks the
 * active pooled bullets each frame, and onEnterBattle empties the pool list.
 */
using UnityEngine;
using System.Collections.Generic;

namespace UnitySystemConf
{
public class BulletBaseObject : MonoBehaviour 
{

	#region 变量构造函数

	//自己发射的子弹
	public GameObject selfUnit;
	/// <summary>
	/// Must be set before any StartBullet call, or no bullet is made; its hit point is what bullets
	/// face.
	/// </summary>
	public GameObject tagtUnit;



	/// <summary>
	/// Supplies BulFirePos, BulHitTargetPos and bulletHight, which choose where bullets start and
	/// what they face.
	/// </summary>
	public RoleAttackBase roleAtt = new RoleAttackBase();

    public bool isLoop1 = false;
    public bool isloop2 = false;
    public int action_id = -10; //// 技能型子弹专用
    public int curr_bo = -10;  /// "普通攻击"那一行
    public int isStSkill = 0;   /// 是技能动画还是普通攻击动画
	
	/// <summary>
	/// 子弹对象池
	/// </summary>
	private static List<GameObject> s_bulletPool = null;
	
	
    /// <summary>
    /// The pool key joins prefab name, scale and a suffix, so "Arrow" at 1.5 looks for
    /// "Arrow1.5(clone)"; only inactive objects are reused, so a bullet returns to the pool when
    /// deactivated.
    /// </summary>
    protected static GameObject newBullet(string prefname, float sc = 1.0f)
	{
        string fakeName = prefname + sc.ToString() + "(clone)";
		if (null != s_bulletPool)
		{
			int cnt = s_bulletPool.Count;
			for (int i = 0; i < cnt; i++)
			{
				if (null == s_bulletPool[i])
				{
					continue;
				}
				if (s_bulletPool[i].activeSelf)
				{
					continue;
				}
				if (s_bulletPool[i].name == fakeName)
				{
					return s_bulletPool[i];
				}
			}
		}
		
		GameObject nobj = null;

        GameObject fab = null;
        if (CGMCmd.s_BulletRes)
        {
            fab = Game.ResourceManager.Instance.TryGetResObj(prefname, resUseType: ResMgr.Resource.UFResUseType.Prefab_GeneralArt)
                as GameObject;
        }

        if (null == fab)
        {
            // A placeholder's name ends in "null", so it never matches a key and each request
            // makes a new one.
            nobj = new GameObject(fakeName + "null");
        }
        else
        {
            nobj = Object.Instantiate(fab) as GameObject;

            // Scale is applied only at creation; reused bullets already carry it because the scale
            // is part of their name.
            EffectScaler.Instance.UpdateScaler(nobj, sc);
            nobj.name = fakeName;
        }
		
		if (null == s_bulletPool)
		{
			s_bulletPool = new List<GameObject>();
		}
		
		s_bulletPool.Add(nobj);
		return nobj;
	}



	/// <summary>
	/// Only active bullets with a BulletTriggerAoe are ticked, and their m_comPara gets the same
	/// dt.
	/// </summary>
	public static void UpdateAllBullets(float dt)
	{
		if (null == s_bulletPool)
		{
			return;
		}
		
		int cnt = s_bulletPool.Count;
		for (int i = 0; i < cnt; i++)
		{
			if (null == s_bulletPool[i])
			{
				continue;
			}
			if (!s_bulletPool[i].activeSelf)
			{
				continue;
			}

            BulletTriggerAoe bt = s_bulletPool[i].GetComponent<BulletTriggerAoe>();
			if (null != bt)
			{
				bt.myUpdate(dt);
				if (null != bt.m_comPara)
				{
					bt.m_comPara.myUpdate(dt);
				}
			}
		}
	}
	
	
	
	
	/// <summary>
	/// Drops only the references; the bullet objects stay in the scene.
	/// </summary>
	public static void onEnterBattle()
	{
		if (null == s_bulletPool)
		{
			return;
		}
		s_bulletPool.Clear();
	}

	#endregion

	#region 内部

    /// <summary>
    ///处理大招的特效
    /// </summary>
    protected virtual void DaZhaoChuLi(GameObject effbt)
    {
    }
	
	
	/// <summary>
	/// 创建子弹
	/// </summary>
	/// <returns>The bullet.</returns>
	private GameObject createBullet(string resBullet, GameObject tagob,float sc = 1)
	{
		GameObject bullet = null;
		// The fire point is worked out from the tagob unit, raised by bulletHight.
		PosEff firePos = (PosEff)roleAtt.BulFirePos;
        BaseUnitAI me = this.selfUnit.GetComponent<BaseUnitAI>();
        Vector3 firePosition = BaseUnitAI.PosDef2Pos(firePos, tagob.GetComponent<BaseUnitAI>(),roleAtt.bulletHight);   ///(方  头  脚 中 ,反面目标，子弹在怪物身上的高度)

        //这个是对怪物开始发射坐标
        if (firePos == PosEff.left)
        {
            // Every branch takes a bullet from newBullet, returns null if none comes back, and
            // places it at the fire point.
            bullet = newBullet(resBullet, sc);
            if (null == bullet)
            {
                return null;
            }
            bullet.transform.position = firePosition;
            bullet.transform.rotation = Quaternion.Euler(new Vector3(0, me.RotTform.rotation.eulerAngles.y - 90.0f,
                me.RotTform.rotation.eulerAngles.y));
        }
        else if (firePos == PosEff.right)
        {
            bullet = newBullet(resBullet, sc);
            if (null == bullet)
            {
                return null;
            }
            bullet.transform.position = firePosition;
            bullet.transform.rotation = Quaternion.Euler(new Vector3(0, me.RotTform.rotation.eulerAngles.y - 90.0f, 0));
        }
        else if (firePos == PosEff.center)
        {
            bullet = newBullet(resBullet, sc);
            if (null == bullet)
            {
                return null;
            }
            bullet.transform.position = firePosition;
            bullet.transform.rotation = Quaternion.Euler(new Vector3(0, me.RotTform.rotation.eulerAngles.y - 90.0f, 0));
        }
        else if (firePos == PosEff.qianjiao)
        {
            bullet = newBullet(resBullet, sc);
            if (null == bullet)
            {
                return null;
            }
            bullet.transform.position = firePosition;
            bullet.transform.rotation = Quaternion.Euler(new Vector3(0, me.RotTform.rotation.eulerAngles.y - 90.0f, me.RotTform.rotation.eulerAngles.z));//// 子弹出袖啦
        }
        else if (firePos == PosEff.fangxiang1 || firePos == PosEff.fangxiang2 || firePos == PosEff.fangxiang3 || firePos == PosEff.fangxiang4
            || firePos == PosEff.StaticRule || firePos == PosEff.Quan2 || firePos == PosEff.DownMe || firePos == PosEff.UpMe
            || firePos == PosEff.Yd_MecertCenter)
        {
            bullet = newBullet(resBullet, sc);
            if (null == bullet)
            {
                return null;
            }
            bullet.transform.position = firePosition;
            bullet.transform.rotation = Quaternion.Euler(new Vector3(0, me.RotTform.rotation.eulerAngles.y - 90.0f, 0));
        }
        else if (firePos == PosEff.xujin)
        {
            bullet = newBullet(resBullet, sc);
            if (null == bullet)
            {
                return null;
            }
            bullet.transform.position = firePosition;
            bullet.transform.rotation = Quaternion.Euler(new Vector3(0, me.RotTform.rotation.eulerAngles.y - 90.0f, 0));
        }
        else
        {
            bullet = newBullet(resBullet, sc);
            if (null == bullet)
            {
                return null;
            }
            bullet.transform.position = firePosition;
            bullet.transform.rotation = Quaternion.Euler(new Vector3(0, me.RotTform.rotation.eulerAngles.y - 90.0f, 0));
        }
		if(bullet)
		{
			PosEff TagPos = (PosEff)roleAtt.BulHitTargetPos;
		    BaseUnitAI tagtUnit2 = tagtUnit.GetComponent<BaseUnitAI>();
            // LookAt replaces the rotation set above with one facing the target's BulHitTargetPos
            // point, taken with no height offset.
            tagtUnit2.calOrgBonePos();
			Vector3 TagPosition =BaseUnitAI.PosDef2Pos(TagPos, tagtUnit.GetComponent<BaseUnitAI>(),Vector3.zero);
			//这个是朝向目标坐标
			bullet.transform.LookAt(TagPosition);
		}

		return bullet;
	}



	#endregion

	#region 对外接口

	/// <summary>
	/// 攻击子弹
	/// </summary>
	protected GameObject StartBullet1(string resBullet, GameObject tagob,float sc = 1)
	{
		GameObject bullet = null;
		if(null != tagtUnit)
		{
			bullet = createBullet(resBullet, tagob,sc);
			if(bullet)
			{
				// Yaw drops another 90 and roll becomes minus pitch, so angles (10, 30, 0) become
				// (10, -60, -10).
				bullet.transform.rotation = Quaternion.Euler(
					bullet.transform.rotation.eulerAngles.x,
					bullet.transform.rotation.eulerAngles.y - 90.0f,
					-bullet.transform.rotation.eulerAngles.x);


                DaZhaoChuLi(bullet);
			}
		}

		return bullet;


	}

	/// <summary>
	/// 为了躲闪,和常规的子弹发射略有不同
	/// </summary>
	public GameObject StartBullet2(string resBullet, GameObject tagob, float sc = 1)
	{
		GameObject bullet = null;
		if(null != tagtUnit)
		{
			bullet = createBullet(resBullet, tagob, sc);
			if(bullet)
			{
				// Yaw comes from the shooter's facing, not from the aim, so a shooter at yaw 180
				// gives 90; roll is cleared.
				bullet.transform.rotation = Quaternion.Euler(
					bullet.transform.rotation.eulerAngles.x,
					selfUnit.transform.rotation.eulerAngles.y - 90.0f,
					0);
				
				
				/// 加上这一句是为了让子弹跟着怪物层发射
				DaZhaoChuLi(gameObject);
			}
		}
		
		return bullet;
	}

	/// <summary>
	/// 创建炫光的子弹 ，，这个子弹朝向固定方向
	/// </summary>
	public GameObject StartBullet3(string resBullet, GameObject tagob, bool bPlayerTeam, float sc = 1)
	{
		GameObject bullet = null;
		if(null != tagtUnit)
		{
			// Pitch from aiming is kept, but yaw is fixed at 0 for the player team and 180 for
			// enemies.
			bullet = createBullet(resBullet, tagob, sc);
			
			if(bullet)
			{
				if (bPlayerTeam)
				{
					bullet.transform.rotation = Quaternion.Euler(
						bullet.transform.rotation.eulerAngles.x,
						0.0f,
						0);
				}
				else
				{
					bullet.transform.rotation = Quaternion.Euler(
						bullet.transform.rotation.eulerAngles.x,
						180.0f,
						0);
				}
			}
		}
		
		return bullet;
	}
	
	#endregion
}
}
