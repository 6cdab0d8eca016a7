/*
 * Holds one animation step and counts its plays against a target total.
 */
using UnityEngine;

public class CMonsterAnim
{
	public float   m_time                     { get; set; }	//持续时间 
	public string  m_sAnimName                { get; set; }	//动画名称
	public int     m_iAnimPlayTotalTimes      { get; set; }	//动作播放次数
	public int     m_iAnimPlayCurTimes        { get; set; }	//动作当前播放次数
    public int     m_iPlayDefaultAnim;      //播放过渡motion
	public CMonsterAnim (){}
	/// <summary>
	/// With both counts at zero (the defaults) this already returns true.
	/// </summary>
	public bool IsPlayAllAnim() { return this.m_iAnimPlayCurTimes >= this.m_iAnimPlayTotalTimes; }
}
