/// <summary>
/// Key names for JsonMgr entries. Each value is stored as the first field of a line in the local
/// file, so changing a string hides data saved under the old key.
/// </summary>
class JsonHashIDs
{
	/// <summary>
	/// These fields are static readonly rather than const, so other code reads each string at run
	/// time instead of copying it in at compile time.
	/// </summary>
	public static readonly string LocalVersion = "LocalVersion";
	public static readonly string appPreStreamVersion = "appPreStreamVersion";
	public static readonly string commonPass = "CommonPass";
	public static readonly string eliteAch = "EliteAch";
	public static readonly string temple = "Temple";
	public static readonly string maincityshow = "maincityshow";
	public static readonly string devil = "Devil";
	/// <summary>
	/// The field name and the stored key differ here: sysMail holds "Mail". Search by the string
	/// when tracing saved data.
	/// </summary>
	public static readonly string sysMail = "Mail";
	public static readonly string chapterTalk = "ChapterTalk";
	public static readonly string theFirstTalk = "TheFirstTalk";
	public static readonly string PVPRankDef = "PVPRankDef";
	public static readonly string PVPRankAtt = "PVPRankAtt";
	public static readonly string werewolf = "werewolf";
	public static readonly string spider = "spider";
	public static readonly string springhunting = "springhunting";
	public static readonly string BloodParty = "BloodParty";
	public static readonly string Activity21 = "Activity21";
	/// <summary>
	/// The stored keys mix letter case, as in warreport, Serverid and MyServerid. Keep the exact
	/// spelling when reading entries written under them.
	/// </summary>
	public static readonly string warReport = "warreport";
	public static readonly string AccoundID = "accoundid";
	public static readonly string ServerID = "Serverid";
	public static readonly string MyServerID = "MyServerid";
	public static readonly string PlayMusic = "PlayMusic";
	public static readonly string PlaySound = "PlaySound";
	public static readonly string PushMsg = "PushMsg";
	public static readonly string RunEffect = "RunEffect";
	public static readonly string ForbittenAccount = "ForbittenAccount";
	public static readonly string GrowFundCalTime = "GrowFundCalTime";
	public static readonly string RechargeLvGiftCalTime = "RechargeLvGiftCalTime";
	public static readonly string RechargeLvGiftBuyFlag = "RechargeLvGiftBuyFlag";
	public static readonly string BloodPartyPos = "BloodPartyPos";
	public static readonly string WorldBoxPos = "WorldBoxPos";
	public static readonly string DebugLog = "DebugLog";
	public static readonly string Poster = "Poster";
	public static readonly string WelcomeSound = "WelcomeSound";
	public static readonly string NotifyScheduled2 = "NotifyScheduled2";
	public static readonly string NotifyAndroidNotifyID = "NotifyAndroidNotifyID";
	public static readonly string NotifyUnionID = "NotifyUnionID";
	public static readonly string PVPOldPoint = "PVPOldPoint";
	/// <summary>
	/// The PVPMoreHero keys come in First and Second slots, each with a plain, a Def and an Att
	/// form. That gives six separate entries, each stored on its own.
	/// </summary>
	public static readonly string PVPMoreHeroFirst = "PVPMoreHeroFirst";
	public static readonly string PVPMoreHeroSecond = "PVPMoreHeroSecond";
	public static readonly string PVPMoreHeroFirstDef = "PVPMoreHeroFirstDef";
	public static readonly string PVPMoreHeroSecondDef = "PVPMoreHeroSecondDef";
	public static readonly string PVPMoreHeroFirstAtt = "PVPMoreHeroFirstAtt";
	public static readonly string PVPMoreHeroSecondAtt = "PVPMoreHeroSecondAtt";
	public static readonly string BarTip = "barTip";
	public static readonly string PVPGunID = "PVPGunID";
	public static readonly string PVPMoreHeroGunID = "PVPMoreHeroGunID";
	public static readonly string VortexGunID = "VortexGunID";
	public static readonly string VortexPetID = "VortexPetID";
	public static readonly string VortexMoreHeroFirst = "VortexMoreHeroFirst";
	public static readonly string VortexMoreHeroSecond = "VortexMoreHeroSecond";
	public static readonly string UnionPVPGunID = "UnionPVPGunID";
	public static readonly string UnionPvpFinalGunID = "UnionPvpFinalGunID";
	public static readonly string HasShootNum = "HasShootNum";
	public static readonly string FloatChatIconInfo = "FloatChatIconInfo";
	public static readonly string UnionPrizeFlag = "UnionPrizeFlag";
	public static readonly string UnionPvpFinalDefTeam = "UnionPvpFinalDefTeam";
	public static readonly string AutoFuck = "AutoFuck";
	public static readonly string SpeedFuck = "SpeedFuck";
	/// <summary>
	/// There are nine shop flags with suffixes 0 to 8, each a separate key. Code that builds the
	/// key from an index must stay within that range to hit one of them.
	/// </summary>
	public static readonly string ShopFlag_0 = "ShopFlag_0";
	public static readonly string ShopFlag_1 = "ShopFlag_1";
	public static readonly string ShopFlag_2 = "ShopFlag_2";
	public static readonly string ShopFlag_3 = "ShopFlag_3";
	public static readonly string ShopFlag_4 = "ShopFlag_4";
	public static readonly string ShopFlag_5 = "ShopFlag_5";
	public static readonly string ShopFlag_6 = "ShopFlag_6";
	public static readonly string ShopFlag_7 = "ShopFlag_7";
	public static readonly string ShopFlag_8 = "ShopFlag_8";
	/// <summary>
	/// The field is named languageid, but the stored key is LocalLangID.
	/// </summary>
	public static readonly string languageid = "LocalLangID";
	/// <summary>
	/// There are five pop-up keys with suffixes 0 to 4, stored separately like the shop flags.
	/// </summary>
	public static readonly string PopIndex0 = "PopIndex0";
	public static readonly string PopIndex1 = "PopIndex1";
	public static readonly string PopIndex2 = "PopIndex2";
	public static readonly string PopIndex3 = "PopIndex3";
	public static readonly string PopIndex4 = "PopIndex4";
	/// <summary>
	/// The field name and the stored key differ: ArcSdkAdjustKey is saved as AdjustKey.
	/// </summary>
	public static readonly string ArcSdkAdjustKey = "AdjustKey";
	public static readonly string VerifyReceipt = "VerifyReceipt";
	/// <summary>
	/// A new key needs a string that none of the fields above already uses. Otherwise two fields
	/// will read and write the same entry.
	/// </summary>
	public static readonly string FriendChat = "FriendChat";

	//服务器推荐标志位(ser_recommend)
	public enum RecommendType
	{
		/// <summary>
		/// The members start at 1, so a RecommendType holding its default value 0 matches neither
		/// member.
		/// </summary>
		Recom_HaveHouse = 1,	//新服推荐
		Recom_Maintenance = 2,	//维护中
	}
}
