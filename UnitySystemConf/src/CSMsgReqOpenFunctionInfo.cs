//请求功能开启信息
internal class CSMsgReqOpenFunctionInfo : Wrapper
{
    
    /// <summary>
    /// Writes no fields; the request has no body.
    /// </summary>
    public override void Serialize(Packet pack)
    {
    }
    public override void UnSerialize(Packet pack)
    {
        
    }
}
