/*
 * Defines one Tutorial configuration row as a binary record. UnSerialize reads its fields from a
 * Packet and Serialize writes them back in the same order, with condition, condition1, args and
 * skip carried as arrays.
 */
using UnityEngine;

public class CData_Tutorial_Element
{
    // Define: field
	public int m_ID;   			// "ID"        
	public int m_subID;   			// "subID"        
	public int m_pause;   			// "pause"        
	public int m_fnshop;   			// "fnshop"        
	public int m_affiliatedId;   			// "affiliatedId"        
	public string[] m_condition;   			// "condition"        
	public int m_showcity;   			// "showcity"        
	public string[] m_condition1;   			// "condition1"        
	public string m_guidestepok;   			// "guidestepok"        
	public int[] m_skip;   			// "skip"        
	public string[] m_args;   			// "args"        
	public int m_Showgirl;   			// "Showgirl"        
	public int m_Showarrow;   			// "Showarrow"        
	public string m_Showtext;   			// "Showtext"        
	public string m_Showvoice;   			// "Showvoice"        
	public string m_tips;
	
	/// <summary>
	/// Starts true, and no method in this class sets it to false. Whatever code creates and fills
	/// an element has to call SetError(false) itself.
	/// </summary>
	public bool m_bError = true;

    //------------------------------------------------------------
	
	// Error
	public bool GetError()
    {
        return m_bError;		
    }
    public void SetError( bool bError )
    {
        m_bError = bError;
    }
    //------------------------------------------------------------ 
    
    public void UnSerialize(Packet sPack)
    {
        // Must match Serialize field for field. The array fields use the Ary1 readers here and the
        // Ary1 writers there.
        m_ID = sPack.GetInt();
		m_subID = sPack.GetInt();
		m_pause = sPack.GetInt();
		m_fnshop = sPack.GetInt();
		m_affiliatedId = sPack.GetInt();
		m_condition = sPack.GetStringAry1();
		m_showcity = sPack.GetInt();
		m_condition1 = sPack.GetStringAry1();
		m_guidestepok = sPack.GetString();
		m_skip = sPack.GetIntAry1();
		m_args = sPack.GetStringAry1();
		m_Showgirl = sPack.GetInt();
		m_Showarrow = sPack.GetInt();
		m_Showtext = sPack.GetString();
        // Showtext and tips are replaced by their CLanguage.getLanStr result. Showvoice and
        // guidestepok stay as read, and Serialize writes whatever text the fields then hold.
        m_Showtext = CLanguage.getLanStr(m_Showtext);
		m_Showvoice = sPack.GetString();
		m_tips = sPack.GetString();
        m_tips = CLanguage.getLanStr(m_tips);
    }
    
    public void Serialize(ref Packet sPack)
    {
        sPack.PutInt(m_ID);
		sPack.PutInt(m_subID);
		sPack.PutInt(m_pause);
		sPack.PutInt(m_fnshop);
		sPack.PutInt(m_affiliatedId);
		sPack.PutStringAry1(m_condition);
		sPack.PutInt(m_showcity);
		sPack.PutStringAry1(m_condition1);
		sPack.PutStringNoZeroEnd(m_guidestepok);
		sPack.PutIntAry1(m_skip);
		sPack.PutStringAry1(m_args);
		sPack.PutInt(m_Showgirl);
		sPack.PutInt(m_Showarrow);
		sPack.PutStringNoZeroEnd(m_Showtext);
		sPack.PutStringNoZeroEnd(m_Showvoice);
		sPack.PutStringNoZeroEnd(m_tips);
    }
}
