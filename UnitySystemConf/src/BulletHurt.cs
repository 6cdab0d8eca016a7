using UnityEngine;

/// <summary>
/// The battle side of UnitySystemConf.BulletHurtBase: a bullet that knows its battle, its speed and
/// its direction, finds its target through its shooter and can arc along a parabola.
/// </summary>
public class BulletHurt : UnitySystemConf.BulletHurtBase
{
    /// <summary>
    /// How the bullet flies. The speed is the one set here, or else the fly speed of the attack
    /// entry that shot it.
    /// </summary>
    public class BulletAttribute
    {
        private readonly BulletHurt m_Owner;
        private float m_fSpeed = 0f;

        public BulletAttribute(BulletHurt owner)
        {
            m_Owner = owner;
        }

        public float m_MoveSpeed
        {
            get
            {
                if (m_fSpeed > 0f)
                    return m_fSpeed;
                UnitySystemConf.RoleAttackBase ra = m_Owner.GetAttBase();
                if (ra != null && ra.flyspeed > 0f)
                    return ra.flyspeed;
                return 1f;
            }
            set
            {
                m_fSpeed = value;
            }
        }
    }

    public class BulletInfo
    {
        public BulletAttribute bulletAttribute;
    }

    public BetterMain baseBt;
    public BulletInfo bullet;
    /// <summary>
    /// True when the bullet flies toward larger x.
    /// </summary>
    protected bool m_bulDir2Right = true;

    public BulletHurt()
    {
        bullet = new BulletInfo();
        bullet.bulletAttribute = new BulletAttribute(this);
    }

    /// <summary>
    /// The bullet's target: the one its shooter picks for the attack entry that fired it (see
    /// GetAttBase, which reads isStartSkill).
    /// </summary>
    protected GameObject GetTheOneTg(int startSkill)
    {
        if (null == selfObject)
            return null;
        BaseUnitAI shooter = selfObject.GetComponent<BaseUnitAI>();
        if (null == shooter)
            return target;
        return shooter.GetTheOneTg(GetAttBase());
    }

    /// <summary>
    /// Sends obj along a parabola to dst, peaking height above the line, in time seconds; when it
    /// lands isPaoEnd is set. The bullet turns along its path, whichever team fired it.
    /// </summary>
    protected void ParabolaMove(GameObject obj, Vector3 dst, float height, float time, UnitySystemConf.BaseUnitAIBase.TeamType team)
    {
        isPaoEnd = false;
        CParabolaMove.createAction(obj, dst, height, time, true, 0f, onParabolaEnd);
    }

    private void onParabolaEnd(GameObject obj)
    {
        isPaoEnd = true;
    }
}
