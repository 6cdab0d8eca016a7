/*
 * Holds one crusade row of three integers and converts it to and from a packet in the same fixed
 * order, with m_bError true until a loader clears it.
 */
using System;

public class CData_EctypeCrusade_Element
{
    public Int32 m_ID;  //索引
    public Int32 m_EctypeID;  //副本id
    public Int32 m_PackageID;  //包索引
	public bool m_bError = true;
    public CData_EctypeCrusade_Element() {}
	
	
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
	   m_ID = sPack.GetInt();
	   m_EctypeID = sPack.GetInt();
	   m_PackageID = sPack.GetInt();
	}
	
	public void Serialize(ref Packet sPack)		
	{
	   sPack.PutInt(m_ID);
	   sPack.PutInt(m_EctypeID);
	   sPack.PutInt(m_PackageID);
	}
}
