/// <summary>
/// Item IDs of the currencies that the equipment shop charges.
/// </summary>
public class CEnumData
{
    public enum ITEMID
    {
        DIAMONDID = (int)MoneyID.Money_ID_Diamond,          //钻石
        GAMECOIN_COINID = (int)MoneyID.Money_ID_Gold,       //游戏币
        GOHOME_COINID = (int)MoneyID.Money_ID_EquipMoney1,  //回城币
    }
}
