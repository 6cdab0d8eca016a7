/*
 * Defines message classes that each move one set of fields between the client and a Packet. Every
 * class derives from Wrapper and fills in only one direction: the request classes write their
 * fields in Serialize and leave UnSerialize empty, and the response classes do the reverse. The
 * order of the Put or Get calls in each method is the field layout, so the other side must use the
 * same order. Variable-length lists are preceded by their element count: a ushort in the incoming
 * messages and a byte in the multi-PVP end request.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text;

class CCSMsgResOpenFunctionInfo : Wrapper
{
    public enum EnumFunctionID
    {
        eFUNCTION_ID_LUCK_DRAW_HOT = 4,  //欢乐福袋.
        eFUNCTION_ID_MAX,
    }
    public enum EnumFunOpenMsgType
    {
        eFUN_OPEN_MSG_RESPONSE= 0,  //等待响应.
        eFUN_OPEN_MSG_NOTIFY,       //通知.
    }

    public byte m_ucNotify = 0;
    public List<ushort> m_vecFunctionIDs = new List<ushort>();

    public CCSMsgResOpenFunctionInfo() { }

    public override void Serialize(Packet pack) { }

    /// <summary>
    /// Reads the notify byte, then a ushort count, then that many ushort IDs. IDs are added to the
    /// existing list without clearing it, so a second call on the same instance appends to the IDs
    /// from the first call.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_ucNotify = pack.GetByte();
        ushort nSize = pack.GetUShort();
        for(int i = 0; i < nSize; i++ )
        {
            m_vecFunctionIDs.Add( pack.GetUShort() );
        }
    }
};

class CCSMsgResLuckDrawHotInfo : Wrapper
{
    public ushort m_usSoulNum = 0;
    public uint m_uiOneMoneyType = 0;
    public uint m_uiOneMoneyNum = 0;
    public uint m_uiTenMoneyType = 0;
    public uint m_uiTenMoneyNum = 0;
    public List<uint> m_vecHeros = new List<uint>();
    public List<uint> m_vecSouls = new List<uint>();

    public CCSMsgResLuckDrawHotInfo() { }

    public override void Serialize(Packet pack) {}

    /// <summary>
    /// Reads two ushort-counted lists (heroes, then souls), then the soul count and the two money
    /// type and amount pairs. Like the class above, it appends to the lists without clearing them.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        ushort nSize = pack.GetUShort();
        for(int i = 0; i < nSize; i++ )
        {
            // Each incoming hero value has 1000 subtracted before it is stored. For example, 1005
            // becomes 5.
            m_vecHeros.Add( pack.GetUInt() - 1000 );     
        }

        nSize = pack.GetUShort();
        for(int i = 0; i < nSize; i++ )
        {
            m_vecSouls.Add( pack.GetUInt() );     
        }

        m_usSoulNum     = pack.GetUShort();

        m_uiOneMoneyType = pack.GetUInt();
        m_uiOneMoneyNum = pack.GetUInt();
        m_uiTenMoneyType = pack.GetUInt();
        m_uiTenMoneyNum = pack.GetUInt();
    }
}

class CCSMsgRequestMultiPvpEnd : Wrapper
{
    public byte m_ucWin = 0;
    public byte m_ucHeroNum = 0;
    public byte[] m_arrHeros = null;
    public ClientVerifyInfo verifyinfo;

    public CCSMsgRequestMultiPvpEnd() { }

    /// <summary>
    /// Writes the win flag, the hero count, and that many hero bytes, then the verify data.
    /// m_arrHeros must hold at least m_ucHeroNum entries; with a count of 3 and a two-element
    /// array, the loop throws IndexOutOfRangeException.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucWin);
        pack.PutByte(m_ucHeroNum);
        for (int i = 0; i < m_ucHeroNum; i++ )
        {
            pack.PutByte(m_arrHeros[i]);
        }

        // Packed last, so its bytes follow the hero list.
        verifyinfo.Pack(ref pack);
    }

    public override void UnSerialize(Packet proto) { }
}

class C2SMsgGetPVP : Wrapper
{
    public byte m_ucType = 0;
    public uint m_uiAccountID = 0;

    public C2SMsgGetPVP() { }

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
        pack.PutUInt(m_uiAccountID);
    }

    public override void UnSerialize(Packet pack) { }
}

class C2SMsgEnterPVP : Wrapper
{
    public ushort m_usRank = 0;

    public C2SMsgEnterPVP() { }

    public override void Serialize(Packet pack)
    {
        pack.PutUShort(m_usRank);
    }

    public override void UnSerialize(Packet pack) { }
}

class C2SMsgPVPEnd : Wrapper
{
    public byte m_ucWin = 0;
    public ClientVerifyInfo verifyinfo;
    public byte[] m_arrHeros = new byte[5];
    public byte m_ucGunID = 0;

    public C2SMsgPVPEnd() { }

    /// <summary>
    /// Unlike the multi-PVP request, the hero list has no count byte. Exactly five hero bytes are
    /// always written, so m_arrHeros needs at least five entries.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucWin);
        for (int i = 0; i < 5; ++i)
        {
            pack.PutByte(m_arrHeros[i]);
        }

        pack.PutByte(m_ucGunID);
        verifyinfo.Pack(ref pack);
    }

    public override void UnSerialize(Packet pack) { }
}

class C2SMsgChangePVPDefence : Wrapper
{
    public byte m_ucGunID = 0;
    public byte m_ucPetID = 0;
    public byte[] m_ucHeros = new byte[5];

    public C2SMsgChangePVPDefence() { }

    /// <summary>
    /// The five heroes come first here, then the gun and the pet. The order is different from the
    /// PVP end request, where the heroes follow the win flag.
    /// </summary>
    public override void Serialize(Packet pack)
    {
        for (int i = 0; i < 5; ++i)
        {
            pack.PutByte(m_ucHeros[i]);
        }

        pack.PutByte(m_ucGunID);
        pack.PutByte(m_ucPetID);
    }

    public override void UnSerialize(Packet pack) { }
}

public class C2SMsgRegisterName : Wrapper
{
    public byte[] m_Username;

    public C2SMsgRegisterName() {}

    public override void Serialize(Packet pack)
    {
        // Only the raw bytes are written; this method adds no length field of its own.
        pack.PutBytes(m_Username);
    }
    
    public override void UnSerialize(Packet pack){}
}

public class C2SMsgReqSevenDay : Wrapper
{
    public byte m_ucDay = 0;
    public byte m_ucRewardType = 0;
    public byte m_ucAchieveType = 0;

    public C2SMsgReqSevenDay() {}

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucDay);
        pack.PutByte(m_ucRewardType);
        pack.PutByte(m_ucAchieveType);
    }

    public override void UnSerialize(Packet pack) { }
}

public class CCSMsgRequestKTalk : Wrapper
{
    private const int MAXCHATCONTENTLEN = 60;

    public byte m_ucType = 0;
    public uint m_iDstServerID = 0;
    public uint m_uiDstAccID = 0;
    public ushort m_usContentLen = 0;
    public string m_szContent;

    public CCSMsgRequestKTalk() {}

    public override void Serialize(Packet pack)
    {
        pack.PutByte(m_ucType);
        pack.PutUInt(m_iDstServerID);
        pack.PutUInt(m_uiDstAccID);
        // The content length is written exactly as the caller set it. This method does not compute
        // it from m_szContent, so the caller must keep the two in step.
        pack.PutUShort(m_usContentLen);
        pack.PutString(m_szContent);
    }

    public override void UnSerialize(Packet pack) { }
}
class CCSMsgResponseKTalk : Wrapper
{
    private const int MAXCHATCONTENTLEN = 60;

    public ushort m_usResultID = 0;
    public byte m_ucType = 0;
    public uint m_iDstServerID = 0;
    public uint m_uiDstAccID = 0;
    public ushort m_usContentLen = 0;
    public string m_szContent;

    public CCSMsgResponseKTalk() { }

    public override void Serialize(Packet pack) { }

    /// <summary>
    /// Reads the result ID first. The remaining fields follow the same order the request writes
    /// them in.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {
        m_usResultID = pack.GetUShort();
        m_ucType = pack.GetByte();
        m_iDstServerID = pack.GetUInt();
        m_uiDstAccID = pack.GetUInt();
        m_usContentLen = pack.GetUShort();
        m_szContent = pack.GetString();
    }
}
