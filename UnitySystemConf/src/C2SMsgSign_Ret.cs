/// <summary>
/// Decodes the sign-in reply as five bytes (result, sign type, days, sign flag, retroactive)
/// followed by one uint, read in that fixed order; Serialize writes nothing. The nested enums
/// number their members from zero, so under RetType 0 is success, and under SignType 0 is a normal
/// sign-in, 1 the VIP double reward and 2 a retroactive sign-in.
/// </summary>
public class C2SMsgSign_Ret : Wrapper
{
    public byte m_ucRet;
    public byte m_ucSignType;
    public byte m_ucDays;
    public byte m_ucSignFlag;
    public byte m_ucRetroactive;
    public uint m_uiIsReceiveSignDouble;

    enum RetType
    {
        Ret_Success,                      //成功
        Ret_Already_Sign,                           //已签到
        Ret_Sign_Full,                   //本月已达签到上限
        Ret_Bag_Full,                       //背包已满
        Ret_Error,                          //错误
        Ret_No_Offset,              //没有可补签天数
        Ret_Retroactive_Full,          //本月已达补签上限
    }

    enum SignType
    {
        SignType_Sign,                          //普通签到
        SignType_ReceiveVipSign,        //VIP双倍领奖
        SignType_RetroactiveSign,             //补签
    }
    public override void Serialize(Packet pack)
    { }

    public override void UnSerialize(Packet pack)
    {
        m_ucRet = pack.GetByte();
        m_ucSignType = pack.GetByte();
        m_ucDays = pack.GetByte();
        m_ucSignFlag = pack.GetByte();
        m_ucRetroactive = pack.GetByte();
        m_uiIsReceiveSignDouble = pack.GetUInt();
    }
}
