/// <summary>
/// Request message carrying no body fields; serializing writes nothing.
/// </summary>
internal class C2SMsgBuyFatigue_Req : Wrapper
{
    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {

    }

    
}
