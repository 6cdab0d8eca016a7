/// <summary>
/// Groups integer enumerations shared across the game: which progress value changed, character lock
/// states, chat kinds, tooltip subjects, device platforms, dungeon result codes, chapter and
/// dungeon kinds, condition IDs, display steps, reward kinds, message tips, recharge prompts and
/// fade states.
/// </summary>
public enum ChangeType
{
    ChangeType_HeroExp = 0,
    ChangeType_LoardExp = 1,
    ChangeType_CommandExp = 2,
    ChangeType_Fatigue = 3,
    ChangeType_PassStar = 4,
    ChangeType_SkillPoints = 5,
    ChangeType_VipExp = 6,
    ChangeType_GM_PassIndex = 7,
    ChangeType_GM_EliteIndex = 8,
    ChangeType_PetExp = 9,
    ChangeType_HunterExp = 10,
    ChangeType_UnionExp = 11,
}

public enum CharLockType
{
    eLT_UnLocked = 0,
    eLT_SkillCastLock = 1,
    eLT_Locked = 2,
}

/// <summary>
/// The values are not in declaration order, and 3 has no name: Armychat is 7 although it is listed
/// before 4, 5 and 6. Code that stores or compares these must use the explicit numbers.
/// </summary>
public enum ChatInfoType
{
    NULL = 0,
    WorldChat = 1,
    PrivateChat = 2,
    Armychat = 7,
    StartReceiveChat = 4,
    DoNotReceiveChat = 5,
    GM = 6,
    NewGet = 8,
}

public enum DescTipType
{
    None = 0,
    Hero = 1,
    Monster = 2,
    Item = 3,
    Prop = 4,
    Weapon = 5,
}

public enum EDeviceType
{
    None = 0,
    IOS = 1,
    Android = 2,
}

/// <summary>
/// Declared without public, so it is visible only inside its own assembly. Code_Success is 0 and
/// each other value from 1 to 24 has its own name.
/// </summary>
enum EcTypeCode
{
    Code_Success = 0,
    Code_No_Hero = 1,
    Code_Anger = 2,
    Code_No_Pass = 3,
    Code_Unlock_Pass = 4,
    Code_Enough_Level = 5,
    Code_Enough_Start = 6,
    Code_Enough_EnterNum = 7,
    Code_Pro_Pass_Unlock = 8,
    Code_Hero_Sex = 9,
    Code_Hero_Pos = 10,
    Code_Hero_Attr = 11,
    Code_Hero_Num = 12,
    Code_Hero_ID = 13,
    Code_Enough_Fatigue = 14,
    Code_Enough_Count = 15,
    Code_No_Hero_Soul = 16,
    Code_No_WeekDay = 17,
    Code_No_Lock_Floor = 18,
    Code_No_Lock_Tower = 19,
    Code_No_Castle = 20,
    Code_Already_Battle = 21,
    Code_Castle_Error = 22,
    Code_Award_Error = 23,
    Code_No_Dragon = 24,
}

public enum EctypeChapterID
{
    Chapter1 = 1,
    Chapter2 = 2,
    Chapter3 = 3,
}

/// <summary>
/// Values fall in ranges marked by Begin and End members. Each Begin shares its value with the
/// first real member, and each End is one past the last, so a range test is value &gt;= Begin and
/// value &lt; End. For example, 51 to 56 are the limit conditions. Because of the shared values,
/// ToString on such a value may give either name.
/// </summary>
public enum EctypeConditionType
{
    EnterCondBegin = 1,
    MustSelHeroID = 1,
    MustSelHeroType = 2,
    MustSelHeroMenh = 3,
    MustSelCount = 4,
    EnterCondEnd = 5,
    LimitCondBegin = 51,
    MaxActSklCastCount = 51,
    TeamDeadMaxCount = 52,
    EnemyMaxCount = 53,
    TeamHitEffectMax = 54,
    PassLimitTime = 55,
    TeamHpLessLimit = 56,
    LimitCondEnd = 57,
    /// <summary>
    /// TeamHpLessLimit2 lies outside every Begin and End range, so range tests never match it.
    /// </summary>
    TeamHpLessLimit2 = 100,
    GoalCondBegin = 101,
    MonsMustDeadInMSec = 101,
    FDDComb = 102,
    FDDComb1 = 103,
    FDDComb2 = 104,
    HeroIDKillCount = 105,
    PingPong = 106,
    GoalCondEnd = 107,
    StarConditionBegin = 150,
    KillAllEnemy = 150,
    MyDeadLess = 151,
    PassInMSec = 152,
    StarConditionEnd = 153,
    /// <summary>
    /// ECMaxCount is 255, the largest value a byte can hold.
    /// </summary>
    JustATip = 254,
    ECMaxCount = 255,
}

/// <summary>
/// The two negative values sit below the counted values 0 to 3, and Finish shares the top value 3.
/// </summary>
public enum EctypeItemType
{
    Unkonwn = -2,
    Lock = -1,
    Zero = 0,
    One = 1,
    Two = 2,
    Finish = 3,
}

/// <summary>
/// Listed out of numeric order; 2, 3, 20 and 25 have no member, and Chests stands apart at 100.
/// </summary>
public enum EctypeType
{
    Unkonwn = -1,
    Flag = 1,
    Boss = 8,
    Castle = 6,
    Lair = 7,
    PlunderCastle = 5,
    Dragon = 9,
    BossTower = 4,
    Devil = 10,
    RandPos = 11,
    Temple = 12,
    PlunderRandPos = 13,
    Activity14 = 14,
    Activity15 = 15,
    Activity16 = 16,
    Activity17 = 17,
    Activity18 = 18,
    PVP = 19,
    Activity21 = 21,
    PVPMoreHero = 22,
    UnionPVPMoreHero = 23,
    UnionPvpFinal = 24,
    Vortex = 26,
    NomanLand = 27,
    Chests = 100,
}

/// <summary>
/// Like the other enums here declared without public, this one is visible only inside its assembly.
/// </summary>
enum EnumShowWinType
{
    Null = 0,
    ShowTitle = 1,
    ShowCondition = 2,
    ShowItem = 3,
    ShowHero = 4,
    ShowEvaluation = 5,
    ShowDestory = 6,
}

public enum Enum_EatExpType
{
    None = 0,
    Item = 1,
    Hero = 2,
}

enum Enum_GetItemType
{
    Gold = 0,
    Diamond = 1,
    Power = 2,
    Item = 3,
}

enum Enum_LineType
{
    Null = 0,
    Nomal = 1,
    Hard = 2,
}

/// <summary>
/// Values 0 to 24 run without gaps, but WorldChatLvLimit jumps to 13017, so code must not treat
/// these values as a dense index.
/// </summary>
public enum Enum_MessageTipType
{
    ShowMsg_Buy_Success = 0,
    ShowMsg_Enough_Item = 1,
    ShowMsg_Enough_Money = 2,
    ShowMsg_Bag_Full = 3,
    ShowMsg_Count_Full = 4,
    ShowMsg_Have_Things = 5,
    ShowMsg_No_HeroID = 6,
    ShowMsg_HandGold_Count_Full = 7,
    ShowMsg_Enough_Material = 8,
    NameLengthWrong = 9,
    DiamondNotEnough = 10,
    NameExist = 11,
    NameInvalid = 12,
    SystemError = 13,
    OutOfTime = 14,
    NameLengthNotEnough = 15,
    ConfirmFull = 16,
    BuyConfirmCountFull = 17,
    Compound_NoItem = 18,
    SelHeroPosMax = 19,
    GoldHandBuyConfirmCountFull = 20,
    EnterEctypeLeveNotEnought = 21,
    CreatePlayerWrong = 22,
    EctypeEnterCondErr = 23,
    WorldMapEnterLimit = 24,
    WorldChatLvLimit = 13017,
}

/// <summary>
/// Null is 0, and values 1 to 11 each name a separate prompt.
/// </summary>
public enum Enum_RechargeRemind
{
    Null = 0,
    BuyConfirmFull = 1,
    NotEnougMoney = 2,
    CanCallProFiteer = 3,
    CanCallBlackShop = 4,
    GoldHand_NotEnougMoney = 5,
    GoldHand_NotEnougVIP = 6,
    BackLogin = 7,
    BuyEliteCount_NotEnougMoney = 8,
    BuyEliteCount_NotEnougVIP = 9,
    BuyEliteCount_NotCount = 10,
    BuyEliteCount = 11,
}

public enum FadeStatus
{
    FadeIn = 0,
    FadeWaiting = 1,
    FadeOut = 2,
}
