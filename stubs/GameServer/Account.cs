// Stand-in for the game's server: the record it keeps of each account while it runs (nothing is saved).
// This file holds what the login reply (5001) and the hero list (5014) carry; each job group's file adds
// the fields of its own job in a `partial class Account` block of its own.
using System;
using System.Collections.Generic;

public sealed partial class Account
{
    /// <summary>Zone id and platform account name, e.g. "1:guest123": one record per account and zone.</summary>
    public string Key;
    public uint Zone;
    public string PlatformName;
    /// <summary>The player's id: 5001's header uID and the id other players see.</summary>
    public uint Id;
    /// <summary>Empty until the player is created (1004).</summary>
    public string Name = string.Empty;
    public byte MainHeroId;
    public uint CreateTime;

    public byte Level = 1;
    public int Exp;
    public byte CommandLevel = 1;
    public int CommandExp;
    public byte VipLevel;
    public int VipExp;
    public int Diamond;
    public int Gold;
    public int Stamina;
    public int ArenaGold;
    public int CrusadeGold;
    public int MedalGold;
    public int KingMedal;
    public int HunterMoney;
    public ushort PvpBestRank;
    public byte PvpCount;
    public uint LastPvpTime;
    public byte FreeTalkCount;
    /// <summary>1 when a mail is unread (the mail panel asks for its mails).</summary>
    public byte NewMailFlag;
    public byte HeadId;
    public byte FrameId;
    /// <summary>The map and stage the player has reached, normal and elite: a new player has passed the first normal stage (the opening's), no elite one.</summary>
    public byte CurrentMap = 1;
    public byte CurrentEliteMap = 1;
    public byte CurrentStage = 1;
    public byte CurrentEliteStage;
    public uint GoldFlag;
    /// <summary>The mysterious and the black-market merchants' times.</summary>
    public uint ShopTimeA;
    public uint ShopTimeB;
    public uint TotalCash;
    /// <summary>The tutorial's step; 0xff when it is done.</summary>
    public byte RookieStep;
    public uint BarDiamond;
    public byte AchievePassNum;
    public byte FashionId;
    public uint OwnedFashionMask;
    /// <summary>The suit charm's four random attributes (hp, attack, light and dark defence), and the last roll not yet used.</summary>
    public readonly List<ushort> RandAttrs = new List<ushort>(new ushort[4]);
    public readonly List<short> LastRandAttrs = new List<short>(new short[4]);
    /// <summary>32 flags at the end of 5001 (the achievement shop's).</summary>
    public byte[] ShopFlags = new byte[32];

    /// <summary>Item id to count.</summary>
    public readonly SortedDictionary<int, int> Bag = new SortedDictionary<int, int>();
    public readonly SortedDictionary<byte, HeroRecord> Heroes = new SortedDictionary<byte, HeroRecord>();
    /// <summary>Achievement type - 1 (5001's position) to (tier index, received, value).</summary>
    public readonly SortedDictionary<byte, AchievementRecord> Achievements = new SortedDictionary<byte, AchievementRecord>();
    /// <summary>Task id to progress.</summary>
    public readonly SortedDictionary<int, int> Tasks = new SortedDictionary<int, int>();
    public readonly List<DragonRecord> Dragons = new List<DragonRecord>();
    public readonly List<byte> Treasures = new List<byte>();
    public readonly List<GunRecord> Guns = new List<GunRecord>();

    /// <summary>Adds count of an item (a negative count takes it; an item at 0 leaves the bag).</summary>
    public void AddItem(int itemId, int count)
    {
        int have;
        Bag.TryGetValue(itemId, out have);
        if (have + count <= 0) { Bag.Remove(itemId); } else { Bag[itemId] = have + count; }
    }

    public int ItemCount(int itemId)
    {
        int have;
        return Bag.TryGetValue(itemId, out have) ? have : 0;
    }
}

/// <summary>One hero as 5014 carries it.</summary>
public sealed class HeroRecord
{
    public byte Id;
    public byte Level = 1;
    public int Exp;
    public byte Quality = 1;
    public byte Stage;
    /// <summary>A bit per equipment slot worn.</summary>
    public byte EquipMask;
    public readonly List<ushort> Awakes = new List<ushort>();
    /// <summary>The intensify level of each equipment slot.</summary>
    public readonly List<byte> EquipLevels = new List<byte>();
    public readonly List<byte> SkillLevels = new List<byte>();
    public uint SkillId;
    public int BossTowerHp;
    public readonly List<byte> CheatSkills = new List<byte>();
    public byte CheatOrder;
}

/// <summary>One achievement type's progress: the last step reached (0 none), whether its reward is taken, the count.</summary>
public struct AchievementRecord
{
    /// <summary>The tier reached (5001's idx, 0 for the type's first row).</summary>
    public byte Index;
    public byte Received;
    public int Value;
}

public sealed class DragonRecord
{
    public byte Id;
    public byte Level;
    public int Exp;
    public byte FeedCount;
    public byte SkillLevel;
}

public sealed class GunRecord
{
    public byte Level;
    public uint SkillId;
}
