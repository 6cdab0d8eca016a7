/// <summary>
/// Result of naming or renaming the player (S2CMsgRegisterName.m_usResultID).
/// </summary>
public enum Enum_Register_Name
{
    Success = 0,        //成功
    NamelenNot0 = 1,    //名字不能为空
    BuyAgain = 2,       //再次改名需付费，钻石不足
    Exist = 3,          //名字已存在
    InvalidName = 4,    //名字不合法
    NotEnoughLen = 5,   //名字长度不够
    OutOfTime = 6,      //改名冷却中
    NameSysErr = 7,     //系统错误
}
