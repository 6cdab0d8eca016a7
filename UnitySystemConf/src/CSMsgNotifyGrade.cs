/// <summary>
/// 初始化竞技
/// </summary>
internal class C2SMsgGradeInit : Wrapper
{
    /// <summary>
    /// Writes no payload; the message type alone carries the request.
    /// </summary>
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {

    }
}
/// <summary>
/// 初始化竞技返回，通过该返回值获取登陆的状态
/// </summary>
internal class S2CMsgGradeInit : Wrapper
{
    public byte m_ucRet;    //0:失败 1.成功  2.屏蔽  3.验证出错

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        // Only one status byte is read; the field's note lists what each value means.
        m_ucRet = pack.GetByte();
    }
}

/// <summary>
/// 请求竞技的商店及匹配个人详细信息
/// </summary>
internal class C2SMsgGetGradeInfo : Wrapper
{
    /// <summary>
    /// Also has no body fields to write.
    /// </summary>
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {

    }
}

/// <summary>
/// 请求一个匹配的人
/// </summary>
internal class C2SMsgGetGradeMatcher : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    /// <summary>
    /// Nothing is read back into this request type.
    /// </summary>
    public override void UnSerialize(Packet pack)
    {

    }
}
