/// <summary>
/// Arena list requests, passed as the type byte of C2SMsgGetPVP; the values are SCMsgGetPVP.PVPType members.
/// </summary>
public static class PVPMSG
{
    public const byte PVP_REQUEST_MATCH = (byte)SCMsgGetPVP.PVPType.eGPT_CanAttack;
    public const byte PVP_REQUEST_RANKLIST = (byte)SCMsgGetPVP.PVPType.eGPT_TopTen0;
}
