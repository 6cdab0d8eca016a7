/// <summary>
/// Kinds of the recharge entries (SystemData.ChargeInfo.m_ucType).
/// </summary>
public enum Enum_ChargeType
{
    Charge_Money = 0,
    Charge_Card = 1,
    Charge_RechargeGift = 2,
    Charge_NewGift = 3,
}
