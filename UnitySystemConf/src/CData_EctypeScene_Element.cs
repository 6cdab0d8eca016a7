/*
 * Defines one scene config row with an ID, a scene name, integer settings, a float array and a
 * Vector3 helper position, plus Packet read and write methods that must keep the same field order.
 */
using UnityEngine;
using System;

public class CData_EctypeScene_Element 
{
	public Int32 m_ID;
	public string m_SceneName;
	public Int32 m_MapStartPos;
	public Int32 m_StaticCamera;
	public Int32 m_EctypeMirror;
	public float[] m_3dcamera;
	public Vector3 m_HelperPos;
	
	/// <summary>
	/// Starts true, so a directly built element reports an error until SetError(false) is called.
	/// </summary>
	public bool m_bError = true;
	
	public CData_EctypeScene_Element()
	{
	}
	
	public bool GetError()
	{
		return m_bError;
	}
	
	public void SetError(bool bError)
	{
		m_bError = bError;
	}
	public void UnSerialize(Packet sPack)
	{
		 m_ID=sPack.GetInt();
		 m_SceneName=sPack.GetString();
		 m_MapStartPos=sPack.GetInt();
		 m_StaticCamera=sPack.GetInt();
		 m_EctypeMirror=sPack.GetInt();
		 m_3dcamera=sPack.GetFloatAry1();
		 m_HelperPos=sPack.GetVector3();
	}
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_ID);
		sPack.PutStringNoZeroEnd(m_SceneName);
		sPack.PutInt(m_MapStartPos);
		sPack.PutInt(m_StaticCamera);
		sPack.PutInt(m_EctypeMirror);
		sPack.PutFloatAry1(m_3dcamera);
		sPack.PutVector3(m_HelperPos);
	}
}
