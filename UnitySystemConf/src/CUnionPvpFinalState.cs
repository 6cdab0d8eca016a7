/*
 * Shared instance holding the current view state of the final: stage, position layout, camp, area
 * and progress phase, created on first use.
 */
using UnityEngine;

public class CUnionPvpFinalState
{
    private static CUnionPvpFinalState _Instance;
    //FinalType
    public enum FinalType
    {
        none,
        semifinals,
        final
    }
    /// <summary>
    /// A new enum value is its zero member, here none.
    /// </summary>
    public FinalType m_curFinalType = new FinalType();             

    //posType
    public enum PosType
    {
        pos,    //pos 对应1,2,3防线
        pos2    //pos2对应1防线
    }
    public PosType m_curPosFlag = new PosType();    

    //campType
    public enum CampType
    {
        my,         //My领土指我的阵型所在的阵营
        enemy,      //Enemy领土指对手的阵型所在的阵营
    }
    public CampType m_curCampFlag = new CampType();

    public CUnionPvpFinalData.enumGroupAreaType m_curAreaType = new CUnionPvpFinalData.enumGroupAreaType();
    /// <summary>
    /// Starts at setDef rather than the first member, firstDef.
    /// </summary>
    public ProgressState m_curPvpState = ProgressState.setDef;

    public enum ProgressState
    {
        firstDef,       //初次防守
        setDef,         //布置防守位置 防守布置过就属于该阶段
        prepare,        //布置换位置
        battle,         //战斗期间
        endBattle,      //战斗结束
    }

    public CUnionPvpFinalState()
    {
    }

    public static CUnionPvpFinalState Instance()
    {
        if (_Instance == null)
        {
            _Instance = new CUnionPvpFinalState();
        }
        return _Instance;
    }

    /// <summary>
    /// Picks pos2 only when myRank is strictly greater than enemyRank; a tie or lower value picks
    /// pos. Example: 3 vs 1 gives pos2, 2 vs 2 gives pos.
    /// </summary>
    public void InitMyPosFlag(int myRank, int enemyRank)
    {
        if (myRank > enemyRank)
        {
            m_curPosFlag = PosType.pos2;
        }
        else
        {
            m_curPosFlag = PosType.pos;
        }
    }	
}
