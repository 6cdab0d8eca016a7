/*
 * Describes one monster move: speed, target point, rotation and animation name, plus timing and
 * progress fields for the move in flight.
 */
using UnityEngine;

public class CMonsterMove
{
	public float  m_fMoveSpeed;           //移动速度
	public Vector3 m_MVTG;                    //目标点        
    public Vector3 m_Rot;                    //旋转信息
    public string m_Anim;                    //动画信息
    public float  mMvTm;
    public float  mCurMvTm;
    public bool   mFirstReach;
    public Vector3 mInitialPos;
    public Vector3 mFormard;
    public float mDsitance;
    public int miDefalutAnim;
    public int miIsNeedLookAtTarget;
	/// <summary>
	/// Starts a zero move; mFirstReach starts true and miIsNeedLookAtTarget defaults to 1.
	/// </summary>
	public CMonsterMove(){ 
        m_fMoveSpeed = 0f;
        m_MVTG = Vector3.zero;
        m_Anim = string.Empty;
        m_Rot = Vector3.zero;

        mMvTm = 0f;
        mCurMvTm = 0f;
        mFirstReach = true;
        mInitialPos = Vector3.zero;
        miDefalutAnim = 0;
        miIsNeedLookAtTarget = 1;
    }
    public CMonsterMove(float speed, Vector3 dst, Vector3 rot, string anim, float mvTm, int defaultAnim = 0, int iLookAt = 1)
    {
        m_fMoveSpeed = speed;
        m_MVTG = dst;
        m_Rot = rot;
        m_Anim = anim;
        
        // mCurMvTm, mInitialPos, mFormard and mDsitance are not set here, so they keep their zero
        // defaults.
        mMvTm = mvTm;
        mFirstReach = true;
        miDefalutAnim = defaultAnim;
        miIsNeedLookAtTarget = iLookAt;
    }
}
