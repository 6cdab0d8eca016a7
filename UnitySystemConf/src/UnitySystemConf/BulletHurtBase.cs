/*
 * Holds the state of a bullet's damage object: shooter, target, hit list, visual and logical
 * destinations, and the indexes that pick its attack entry. GetAttBase picks a RoleAttackBase from
 * the shooter's BaseAttack by isStartSkill: 3 reads the current skill action at action_id and
 * returns null when out of range, 2 reads m_ActionsList[curr_bo].m_Actions[action_id], 6 reads
 * m_Actions_triger[action_id], and any other value reads m_Actions_pt[0].
 */
using UnityEngine;
using System.Collections.Generic;
namespace UnitySystemConf
{
    public class BulletHurtBase : MonoBehaviour
    {
        public GameObject target;
        public GameObject selfObject;
        public GameObject Effect;
        public List<GameObject> demList = new List<GameObject>();
        public int isStartSkill = 1;//// 5释放技能子弹 1 触发技能子弹 2 其他4种都是0   //6 是出生时的那种范围技能
        public int action_id = 0;//钉子类型的用这个参数
        public int curr_bo = 0;  // 这个也是钉子子弹专用类型的          

        public byte skill_type; // 辅助子弹专用

        public int off_x;   //钉子子弹价格专用的
        public int off_y;

		public bool isStart ;

		public bool isPaoEnd = false;      ///// 子弹是否炸了
		public int FireTargetPos
		{
			get;
			set;
		}
		// 前方的中央
		public Vector3 bullet_tg_type = Vector3.zero;
		public GameObject bullet_tg = null;
		
		/// <summary>
		/// The logical destination is flattened to the ground, so (4, 2, 7) is stored as (4, 0, 7).
		/// </summary>
		public void setTargetPos(Vector3 v,Vector3 logic)
		{
			bullet_tg_type = v;
			m_vLogicDest = logic;
			m_vLogicDest.y = 0.0f;
		}
		
		
		public Vector3 m_vLogicPt = Vector3.zero;


		public Vector3 m_vLogicDest = Vector3.zero;
		
		protected float m_BulType = 0;
		
		protected float destroyTime = 0.1f;

        public RoleAttackBase GetAttBase()
        {
            if (null == this.selfObject)
                return null;
            BaseAttack ba = this.selfObject.GetComponent<BaseAttack>();
            if (null == ba)
                return null;
            if (3 == this.isStartSkill)
            {
                if (action_id >= 0 && action_id < ba.CurActSkillAction.m_Actions.Count)
                    return ba.CurActSkillAction.m_Actions[action_id];
                else 
                    return null;
            }
            if ( 2 == this.isStartSkill)
            {
                return ba.m_ActionsList[curr_bo].m_Actions[action_id];
            }
            if ( 6 == this.isStartSkill)
            {
                return ba.m_Actions_triger[action_id];
            }
            else
            {
                return ba.m_Actions_pt[0];
            }
        }
	}
}
