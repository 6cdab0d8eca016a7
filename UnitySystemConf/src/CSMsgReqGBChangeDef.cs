/// <summary>
/// Writes a pet id byte, a gun id byte, then exactly 18 hero bytes from m_arrHeros, so that array
/// must hold at least 18 entries. The matching reply reads one result byte.
/// </summary>
internal class CSMsgReqGroupBattleChangeDef : Wrapper
{
    public byte m_ucPetID;
    public byte m_ucGunID;
    public byte[] m_arrHeros = new byte[18];
    public override void Serialize(Packet pack)
    {
        //根据数组返回队长宠物，神器和英雄数组
        pack.PutByte(m_ucPetID);
        pack.PutByte(m_ucGunID);
        for (int i = 0; i < 18; ++i)
        {
            pack.PutByte(m_arrHeros[i]);
        }
    }

    public override void UnSerialize(Packet pack)
    {

    }
}
internal class CSMsgResGroupBattleChangeDef : Wrapper
{
    public byte m_ucResult;

    public override void Serialize(Packet pack)
    {
    }

    public override void UnSerialize(Packet pack)
    {
        m_ucResult = pack.GetByte();
    }
}
