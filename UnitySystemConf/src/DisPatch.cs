/*
 * Routes each packet to the one callback registered for its message kind; a later registration for
 * a registered kind is ignored, and unregistered kinds are dropped.
 */
using System.Collections.Generic;


public class DisPatch {
	
	public static Dictionary<MessageKind, OnMsgRetCallback> m_EventList
					= new Dictionary<MessageKind, OnMsgRetCallback>();

		
    public static void AddEvent(MessageKind msgID, OnMsgRetCallback retcallback)
    {	
		if (m_EventList.ContainsKey(msgID) == false)
			m_EventList.Add(msgID, retcallback);
    }
	

	public static void DisPatchRet(MessageKind msgID, Packet stPacket)
	{
		if(m_EventList.ContainsKey(msgID))
			m_EventList[msgID](stPacket);
	}
}
