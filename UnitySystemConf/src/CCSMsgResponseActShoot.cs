/*
 * Decodes a shooting-activity result: gold gained, gold spent, then a byte-counted list of ushort
 * items.
 */
using System.Collections.Generic;
using UnityEngine;

internal class CCSMsgResponseActShoot : Wrapper
{
    public uint m_uiGetGold;
    public uint m_uiCostGold;
    public List<ushort> m_vecItems = new List<ushort>();

    public override void Serialize(Packet pack)
    { }

    public override void UnSerialize(Packet pack)
    {
        m_uiGetGold = pack.GetUInt();
        m_uiCostGold = pack.GetUInt();
        // A one-byte count caps the list at 255 entries; entries are appended to m_vecItems
        // without clearing it.
        byte count = pack.GetByte();
        for (int i = 0; i < count; ++i)
        {
            m_vecItems.Add(pack.GetUShort());
        }        
    }
}
