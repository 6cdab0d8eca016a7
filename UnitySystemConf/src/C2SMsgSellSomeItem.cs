/*
 * Request that always writes exactly ten unsigned item values, in array order; unserializing reads
 * nothing.
 */
using System;

//请求一次性出售多种物品
internal class C2SMsgSellSomeItem : Wrapper
{
    public UInt32[] m_uiItems = new UInt32[10];
    public override void Serialize(Packet pack)
    {
        for(int i=0; i<10; ++i)
            pack.PutUInt(m_uiItems[i]);
    }
    public override void UnSerialize(Packet pack)
    {
    }
}
