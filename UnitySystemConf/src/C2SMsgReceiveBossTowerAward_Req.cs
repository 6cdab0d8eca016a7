/*
 * Wraps a boss-tower floor byte; Pack=1 sequential layout marshals it as exactly one byte.
 */
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential,Pack =1)]
internal struct C2SMsgReceiveBossTowerAward_Req
{
    byte m_ucBossTowerFloor;

    public C2SMsgReceiveBossTowerAward_Req(byte bossTowerFloor)
    {
        m_ucBossTowerFloor = bossTowerFloor;
    }
}
