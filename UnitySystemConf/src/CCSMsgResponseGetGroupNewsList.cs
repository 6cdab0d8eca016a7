using System.Collections.Generic;

/// <summary>
/// The union news lines, as a counted list of strings.
/// </summary>
public class CCSMsgResponseGetGroupNewsList : Wrapper
{
    public List<string> m_GroupNewsList = new List<string>();

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_GroupNewsList = new List<string>((string[])PackUtil.Unpack(typeof(string[]), pack));
    }
}
