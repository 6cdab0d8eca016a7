/*
 * Decodes shooting-activity info: shoot count, cost, total gold gained and a byte-counted ushort
 * list, copying the shoot count into shared global activity state.
 */
using System.Collections.Generic;
using UnityEngine;
internal class CCSMsgResponseActShootInfo : Wrapper
{
    public byte m_ucShootTimes;
    public uint m_uiCostGold;
    public uint m_uiTotalGetGold;
    public List<ushort> m_vecItems = new List<ushort>();

    public override void Serialize(Packet pack)
    { }

    public override void UnSerialize(Packet pack)
    {
        m_ucShootTimes = pack.GetByte();
        // Set before the remaining reads, so the global keeps the new count even if a later read
        // fails.
        SystemGlobal.m_activity.m_ucActShootTimes = m_ucShootTimes;
        m_uiCostGold = pack.GetUInt();
        m_uiTotalGetGold = pack.GetUInt();
        // A one-byte count caps the list at 255; entries are appended to the existing list.
        byte count = pack.GetByte();
        for (int i = 0; i < count; ++i)
        {
            m_vecItems.Add(pack.GetUShort());
        }
    }
}
