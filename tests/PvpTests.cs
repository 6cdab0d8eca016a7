using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// PvP from the start with two players (the arena's list of the accounts, the defending team, a challenge),
// then the stand-in's ladder rules, and its replies read with the client's own message classes
// (SCMsgGetPVP, S2CMsgEnterPVP, S2CMsgPVPEnd, S2CMsgResPvpInfo) as the game's handlers read them.
[Collection("Player")]
public class PvpTests : IClassFixture<TwoPlayers>
{
    const string Arena = "uiRoot/UI_PVPRank/m_uipos/";
    const string OpenArena = "click " + TwoPlayers.City + "m_Buttonallpos/m_Pvp\nwait 60\n" +
        "click uiRoot/UI_PVPEnter/m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_sPanel/UI_PVPChoice/m_uipos/m_Button_PVP\nwait 100\n";
    readonly TwoPlayers m_game;

    public PvpTests(TwoPlayers game)
    {
        m_game = game;
    }

    [Fact]
    public void TheArenaListsTheOtherAccountAboveAndTheDefendingTeamIsSet()
    {
        Account ann = m_game.Player("A");
        Account bob = m_game.Player("B");
        string set = m_game.Start("A", "wait 600\n" + OpenArena + "click " + Arena + "m_LeftCenter/AttackTeam/m_Button_AdjustTeaqm\nwait 30\n" +
            "click uiRoot/UI_SelHero/m_Anchor_BottomCenter/m_GameObject_PvP/m_Button_PvPConfirm\nwait 30\nscreen\n");
        // The main hero is always in the team (SelHeroFrame); the arena shows it as the defence.
        Assert.True(m_game.Logged("pvp: Annabel defends with heroes " + ann.MainHeroId + ",0,0,0,0"));
        Assert.Contains(Arena + "m_LeftCenter/AttackTeam/m_AttackTeamGroup/UI_HeroHead2/m_Hero_HeadIcon sprite=head_hero" + ann.MainHeroId, set);
        Assert.Contains(Arena + "m_LeftCenter/MyRank/m_Label_MyRankNum \"" + ann.PvpRank + "\"", set);

        string list = m_game.Start("B", "wait 600\n" + OpenArena + "screen\n");
        string row = Arena + "m_RightCenter/m_GameObject_Player/m_GameObject_Player1(Clone)/";
        Assert.True(ann.PvpRank < bob.PvpRank);
        Assert.Contains(row + "m_Button_Player1/m_Label_Player1 \"Annabel\"", list);
        Assert.Contains(row + "m_Label_PlayerRank1 \"" + ann.PvpRank + "\"", list);
        Assert.Contains(row + "m_Button_Challenge1 [click]", list);
        Assert.Contains(Arena + "m_LeftCenter/MyRank/m_Label_MyRankNum \"" + bob.PvpRank + "\"", list);
    }

    /// <summary>A server record of a created player with the given heroes (the first is its main hero).</summary>
    internal static Account Player(GameServer server, uint id, string name, params byte[] heroes)
    {
        Account a = new Account();
        a.Key = "1:" + name;
        a.Id = id;
        a.Name = name;
        a.Level = 20;
        a.MainHeroId = heroes.Length > 0 ? heroes[0] : (byte)0;
        foreach (byte hero in heroes)
        {
            HeroRecord record = new HeroRecord();
            record.Id = hero;
            a.Heroes[hero] = record;
        }
        server.Accounts[a.Key] = a;
        return a;
    }

    /// <summary>The attacker's main hero is made stronger than the defender's in the record before the start, so the client's battle is won.</summary>
    internal static void Stronger(Account a, Account than)
    {
        a.Heroes[a.MainHeroId].Level = 10;
        than.Heroes[than.MainHeroId].Level = 1;
    }

    [Fact]
    public void AChallengeFoughtInTheBattleChangesTheRanksOnBothSides()
    {
        Account ann = m_game.Player("A");
        Account bob = m_game.Player("B");
        Pvp.EnsureRanked(m_game.Server, ann);
        Pvp.EnsureRanked(m_game.Server, bob);
        bool annAttacks = ann.PvpRank > bob.PvpRank;
        Account attacker = annAttacks ? ann : bob;
        Account defender = annAttacks ? bob : ann;
        ushort high = defender.PvpRank;
        ushort low = attacker.PvpRank;
        Stronger(attacker, defender);
        int coins = attacker.ArenaGold;
        string row = Arena + "m_RightCenter/m_GameObject_Player/m_GameObject_Player1(Clone)/";

        m_game.Start(annAttacks ? "A" : "B", "wait 600\n" + OpenArena + "click " + row + "m_Button_Challenge1\nwait 30\n" +
            "click uiRoot/UI_SelHero/m_Anchor_BottomCenter/m_Enter\n");
        // The fight's card flip (DrawTheFlop at the player's level): the free card, then the second for its gold; each
        // card shows the item it gave (a hero card).
        int gold = attacker.Gold;
        CData_DrawTheFlop_Element flop = Pvp.FlopRow(attacker.Level);
        string card = Flip + "GameObject_Reward/GameObject_LuckReward1/m_GameObject_RewardIcon1/UI_ItemIcon/m_name \"" +
            ServerTables.Get<CData_Item>().GetValue_ByItemID(flop.m_DropPackage2[0]).m_ItemName + "\"";
        TurnFreeCard(m_game);
        m_game.Type("click " + Flip + "GameObject_Reward/GameObject_LuckReward1/m_Button_pay1\n");
        string turned = TestPlayer.WaitFor(card);
        m_game.Type("click " + Flip + "m_Button_Close\n");
        Assert.Contains(card, turned);
        Assert.True(m_game.Logged("card flip: " + attacker.Name + " turns card 2 for " + flop.m_CoinNeed2 + " of money 51"));
        Assert.Equal(gold - flop.m_CoinNeed2, attacker.Gold);
        string fought = TestPlayer.WaitFor(Arena + "m_LeftCenter/MyRank/m_Label_MyRankNum \"" + high + "\"");
        Assert.True(m_game.Logged("pvp: " + attacker.Name + " beat " + defender.Name + "; ranks now " + attacker.Name + " " + high + ", " + defender.Name + " " + low));
        Assert.Equal(high, attacker.PvpRank);
        Assert.Equal(low, defender.PvpRank);
        // Back on the arena screen: the new rank, and the arena coins of the rank's tier (PvpRankReward type 1).
        Assert.Contains(Arena + "m_LeftCenter/MyRank/m_Label_MyRankNum \"" + high + "\"", fought);
        Assert.Equal(coins + (int)Pvp.RankReward(high).m_BattleReward, attacker.ArenaGold);
        Assert.Contains(Arena + "m_LeftCenter/m_GameObject_WarCoin/m_Label_pvpcurrencyNum \"" + attacker.ArenaGold + "\"", fought);
        // At the test clock's noon the challenge's cooldown (ParameterConfig PVPCD, ten minutes) counts down, and clearing it
        // is offered; it is hidden only shortly before the match ends.
        Assert.Matches(Arena + "m_RightCenter/GameObject_BuyCHange/m_Label_Countdown \"9:\\d\\d\"", fought);
        Assert.Contains(Arena + "m_RightCenter/GameObject_BuyCHange/m_GameObject_ClearTime/m_Button_ClearTime [click]", fought);

        // The other side sees its new rank and the fight in its reports, with how long ago it was (AttributeName
        // TimeShow's unit words): the report is put two hours back in the record.
        defender.PvpReports[defender.PvpReports.Count - 1].Time -= 2 * 3600;
        string other = m_game.Start(annAttacks ? "B" : "A", "wait 600\n" + OpenArena + "screen\nclick " + Arena + "m_LeftCenter/AttackTeam/m_Button_WarDate\nwait 30\nscreen\n");
        Assert.Contains(Arena + "m_LeftCenter/MyRank/m_Label_MyRankNum \"" + low + "\"", other);
        string reports = other.Substring(other.LastIndexOf("== screen"));
        Assert.Contains("\"" + attacker.Name + "\"", reports);
        Assert.Matches("UI_PvPRankWarDateInfo/m_uipos/m_Label_WarTime1 \"2 h \\d+ min \\d+ s ago\"", reports);
    }

    /// <summary>The heroes the card flip's hero cards give (DrawTheFlop), added to the record as a used card adds them (Items.AddHero).</summary>
    internal static readonly byte[] CardHeroes = { 3, 4, 5, 6 };

    /// <summary>A team screen's main team takes exactly five heroes (CSelHeroMorePvP): the account has the flip's four heroes besides its main hero.</summary>
    internal static void FiveHeroes(Account a)
    {
        foreach (byte hero in CardHeroes)
        {
            if (!a.Heroes.ContainsKey(hero))
            {
                Items.AddHero(a, hero);
            }
        }
    }

    /// <summary>The clicks that add the four other heroes to the main team the team screen opens with (the main hero is always in it).</summary>
    internal const string PickFour = "click uiRoot/UI_SelHeroMorePvP/m_uipos/m_AllHero/m_HeroGroup/UI_SelHeroHead#2\n" +
        "click uiRoot/UI_SelHeroMorePvP/m_uipos/m_AllHero/m_HeroGroup/UI_SelHeroHead#3\n" +
        "click uiRoot/UI_SelHeroMorePvP/m_uipos/m_AllHero/m_HeroGroup/UI_SelHeroHead#4\n" +
        "click uiRoot/UI_SelHeroMorePvP/m_uipos/m_AllHero/m_HeroGroup/UI_SelHeroHead#5\nwait 10\n";

    /// <summary>The card flip after a fight (CRandomReward).</summary>
    internal const string Flip = "uiRoot/UI_RandomReward/m_uipos/";

    /// <summary>Once the fight's card flip shows its cards: dealt, the free card turned (waiting for each step's screen).</summary>
    internal static void TurnFreeCard(TwoPlayers game)
    {
        string pay = Flip + "GameObject_Reward/GameObject_LuckReward0/";
        TestPlayer.WaitFor(Flip + "m_Anchor_BottomCenter/m_Button_confirm [click]");
        game.Type("click " + Flip + "m_Anchor_BottomCenter/m_Button_confirm\n");
        TestPlayer.WaitFor(pay + "m_Button_pay0 [click]");
        game.Type("click " + pay + "m_Button_pay0\n");
        TestPlayer.WaitFor(pay + "m_GameObject_RewardIcon0/UI_ItemIcon/m_name");
    }

    [Fact]
    public void ATeamArenaFightAgainstTheOtherAccountIsWonAndCounted()
    {
        Account ann = m_game.Player("A");
        Account bob = m_game.Player("B");
        Stronger(ann, bob);
        FiveHeroes(ann);
        FiveHeroes(bob);
        int wins = ann.MultiPvpWins;
        string team = "uiRoot/UI_PvPMoreHero/m_uipos/";
        string listed = m_game.Start("A", "wait 600\nclick " + TwoPlayers.City + "m_Buttonallpos/m_Pvp\nwait 60\n" +
            "click uiRoot/UI_PVPEnter/m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_sPanel/UI_PVPChoice#2/m_uipos/m_Button_PVP\nwait 60\nscreen\n");
        string row = team + "GameObject_RightCenter/m_GameObject_PlayerPos/m_GameObject_Player0(Clone)/";
        Assert.Contains(row + "Label_Player0 \"Bertram\"", listed);
        // The row's reserve: the heroes beyond the main team's five.
        Assert.Contains(row + "Label_PlayerSTeam0/Label_PlayerSTeamNum0 \"0\"", listed);

        // The win's card flip: its free card, then back to the team arena.
        m_game.Type("click " + row + "m_Button_Challenge1\nwait 30\n" + PickFour + "click uiRoot/UI_SelHeroMorePvP/m_uipos/m_Anchor_BottomCenter/m_Enter\n");
        TurnFreeCard(m_game);
        m_game.Type("click " + Flip + "m_Button_Close\n");
        string back = TestPlayer.WaitFor(team + "GameObject_LeftCenter/m_Label_WinRecordNum \"" + (wins + 1) + "\"");
        Assert.True(m_game.Logged("multi-pvp: Annabel beat Bertram"));
        Assert.Equal(wins + 1, ann.MultiPvpWins);
        Assert.Contains(team + "GameObject_LeftCenter/m_Label_WinRecordNum \"" + ann.MultiPvpWins + "\"", back);
    }

    [Fact]
    public void TheTeamArenasFirstWinPaysItsBoxsKingMedalsWhichItsShopTakes()
    {
        Account ann = m_game.Player("A");
        Account bob = m_game.Player("B");
        Stronger(bob, ann);
        FiveHeroes(ann);
        FiveHeroes(bob);
        lock (m_game.Server.Lock)
        {
            // The day's first win, the first box's count (ParameterConfig PvpMoreHeroTotalWinReward1); Bertram attacks, as
            // Annabel does in the other team arena test.
            bob.MultiPvpWins = 0;
            bob.MultiPvpBeaten.Clear();
        }
        int medals = bob.KingMedal;
        int box = ServerTables.Get<CData_PVPMoreHeroMain>().GetValue_ByMainLv(bob.Level).m_TotalWinReward1;
        CData_ShopGoods_Element goods = ServerTables.Get<CData_ShopGoods>().GetValue_ByShopTypeAndGoodsID(7, 1);
        string team = "uiRoot/UI_PvPMoreHero/";
        string coin = "uiRoot/UI_ResourceBar/m_uipos/m_Moneynumpos/m_GameObject_KingCoin/m_Label_KingCoin \"";
        m_game.Start("B", "wait 600\nclick " + TwoPlayers.City + "m_Buttonallpos/m_Pvp\nwait 60\n" +
            "click uiRoot/UI_PVPEnter/m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_sPanel/UI_PVPChoice#2/m_uipos/m_Button_PVP\nwait 60\n" +
            "click " + team + "m_uipos/GameObject_RightCenter/m_GameObject_PlayerPos/m_GameObject_Player0(Clone)/m_Button_Challenge1\nwait 30\n" +
            PickFour + "click uiRoot/UI_SelHeroMorePvP/m_uipos/m_Anchor_BottomCenter/m_Enter\n");
        TurnFreeCard(m_game);
        m_game.Type("click " + Flip + "m_Button_Close\n");
        // Back on the team arena the first box opens on the row's reward, paid in king medals.
        string won = TestPlayer.WaitFor(team + "m_GameObject_GetReward/GameObject_titletext/m_Label_WinNumTitle \"Reward for win 1\"");
        Assert.Contains(team + "m_GameObject_GetReward/m_RewardPos/UI_ItemIcon [click] sprite=icon_king_medal", won);
        Assert.Contains(team + "m_GameObject_GetReward/m_RewardPos/UI_ItemIcon/m_num \"" + box + "\"", won);
        Assert.Contains(coin + (medals + box) + "\"", won);
        Assert.Equal(medals + box, bob.KingMedal);

        // The team arena's shop button opens the King Medal Shop; a good bought there, the shop closed, the bar shows what is left.
        string shop = m_game.Type("click " + team + "m_GameObject_GetReward/m_Button_Confirm\nclick " + team + "m_uipos/GameObject_LeftCenter/m_Button_Shop\nwait 60\nscreen\n" +
            "click uiRoot/UI_Shop/m_UI_pos/GoodsBox/m_GoodsPanel/UI_ShopItemCommon/m_uipos/m_Button_choose\nwait 30\nclick uiRoot/UI_ItemInfo/m_ShopGroup/m_Buttonbuy\nwait 30\n" +
            "click uiRoot/UI_Shop/m_TopTitle/m_Button_Closeshop\nwait 30\nscreen\n");
        Assert.Contains("uiRoot/UI_Shop/m_TopTitle/m_Label_ShopName \"King Medal Shop\"", shop);
        Assert.True(m_game.Logged("shop 7 grid 0 bought: money 58 -" + goods.m_NeedNum1 + ", item " + goods.m_ItemID + " +" + goods.m_ItemNum));
        Assert.Contains(coin + (medals + box - goods.m_NeedNum1) + "\"", shop.Substring(shop.LastIndexOf("== screen")));
    }

    [Fact]
    public void TheTeamArenaDoesNotOfferAnAccountWithoutItsBattlesFiveHeroes()
    {
        Account bob = m_game.Player("B");
        lock (m_game.Server.Lock)
        {
            foreach (byte hero in CardHeroes)
            {
                bob.Heroes.Remove(hero);
            }
        }
        string listed = m_game.Start("A", "wait 600\nclick " + TwoPlayers.City + "m_Buttonallpos/m_Pvp\nwait 60\n" +
            "click uiRoot/UI_PVPEnter/m_uipos/m_Anchor_BottomCenter/m_ChoiceBox/m_sPanel/UI_PVPChoice#2/m_uipos/m_Button_PVP\nwait 60\nscreen\n");
        // Bertram has only his main hero; PVPMoreHeroMain's row of level 18 takes five a side.
        Assert.Contains("uiRoot/UI_PvPMoreHero/m_uipos/GameObject_LeftCenter/m_Label_WinRecordNum", listed);
        Assert.DoesNotContain("m_GameObject_Player0(Clone)", listed);
        Assert.True(m_game.Logged("multi-pvp: Annabel offered nobody, 5 heroes a side"));
    }

    [Fact]
    public void TheTeamArenaOffersTheAccountsWithTheHeroesOfThePlayersLevelsBattle()
    {
        using (GameServer server = TestPlayer.StartServer())
        using (Peer wire = new Peer(server))
        {
            Account ann = Player(server, 1, "Ann", 1);
            Player(server, 2, "Bob", 1, 3, 4, 5, 6);
            Player(server, 3, "Cid", 2, 3, 4, 5);
            Player(server, 4, "Dan", 2);
            wire.Attach(ann);
            Func<string[]> offered = () =>
            {
                CSMsgResponseMultiPvpOpponent list = new CSMsgResponseMultiPvpOpponent();
                list.UnSerialize(wire.Ask(MessageKind.ID_C2S_REQ_MULTIPVP_OPPONENT, MessageKind.ID_S2C_RES_MULTIPVP_OPPONENT));
                return list.m_PlayerInfosB_Simple.Values.Select(o => o.m_szSrcName).ToArray();
            };
            // PVPMoreHeroMain: five heroes a side at level 18, three at level 1.
            ann.Level = 18;
            Assert.Equal(new[] { "Bob" }, offered());
            ann.Level = 1;
            Assert.Equal(new[] { "Bob", "Cid" }, offered());
        }
    }

    [Fact]
    public void TheLadderTakesAccountsInOrderAndAWinnerFromBelowSwapsPlacesWithTheDefender()
    {
        GameServer server = new GameServer(AppContext.BaseDirectory);
        Account a = Player(server, 1, "Ann", 1);
        Account b = Player(server, 2, "Bob", 2);
        Account c = Player(server, 3, "Cid", 1);
        Assert.Equal(1, Pvp.EnsureRanked(server, a));
        Assert.Equal(2, Pvp.EnsureRanked(server, b));
        Assert.Equal(3, Pvp.EnsureRanked(server, c));
        Assert.Equal(2, Pvp.EnsureRanked(server, b));

        // The nearest above come first in the list (sorted by rank); the bottom one sees both above it.
        Assert.Equal(new[] { a, b }, Pvp.CanAttack(server, c));

        // A loss, or a win against someone ranked below, moves nobody.
        Pvp.ApplyResult(server, c, a, false);
        Pvp.ApplyResult(server, a, c, true);
        Assert.Equal(new[] { a, b, c }, server.PvpLadder);

        Pvp.ApplyResult(server, c, a, true);
        Assert.Equal(1, c.PvpRank);
        Assert.Equal(3, a.PvpRank);
        Assert.Equal(2, b.PvpRank);
        Assert.Same(c, Pvp.AtRank(server, 1));
        Assert.Same(a, Pvp.AtRank(server, 3));
    }

    [Fact]
    public void ARankFallsInTheSmallestTierAtOrAboveIt()
    {
        Assert.Equal(1, Pvp.RankTier(new[] { 1000, 1, 10 }, 1));
        Assert.Equal(10, Pvp.RankTier(new[] { 1000, 1, 10 }, 2));
        Assert.Equal(1000, Pvp.RankTier(new[] { 1000, 1, 10 }, 11));
        Assert.Equal(0, Pvp.RankTier(new[] { 1000, 1, 10 }, 1001));
        // The shipped rank rewards: the top rank earns more arena coins than the tenth.
        Assert.True(Pvp.RankReward(1).m_BattleReward > Pvp.RankReward(10).m_BattleReward);
    }

    [Fact]
    public void AChallengeReadByTheClientsClassesChangesBothRanksAndIsRefusedAfterTheDaysFights()
    {
        using (GameServer server = TestPlayer.StartServer())
        using (Peer wire = new Peer(server))
        {
            Account ann = Player(server, 1, "Ann", 1);
            Account bob = Player(server, 2, "Bob", 2);
            Pvp.EnsureRanked(server, ann);
            wire.Attach(bob);

            Packet list = wire.Ask(MessageKind.ID_C2S_GetPVP, MessageKind.ID_S2C_GetPVP, new C2SMsgGetPVP { m_ucType = 3 });
            SCMsgGetPVP can = new SCMsgGetPVP();
            can.UnSerialize(list);
            Assert.Equal("Ann", can.m_PlayerInfosB_Simple[1].m_szSrcName);
            Assert.Equal(1, can.m_PlayerInfosB_Simple[1].m_heroInfos.Count);

            Packet enter = wire.Ask(MessageKind.ID_C2S_EnterPVP, MessageKind.ID_S2C_EnterPVP, new C2SMsgEnterPVP { m_usRank = 1 });
            S2CMsgEnterPVP entered = new S2CMsgEnterPVP();
            entered.UnSerialize(enter);
            Assert.Equal(0, entered.m_ucRet);
            Assert.True(entered.m_PlayerInfos[1].m_heroInfos.ContainsKey(1));
            Assert.True(enter.End());

            int diamonds = bob.Diamond;
            // The battle ends as every battle does, with 1117: pass, result (0 won), stars, percent.
            wire.Send(MessageKind.ID_C2S_BATTLE_OVER, 0, (byte)0, (byte)3, (byte)0);
            wire.Expect(MessageKind.ID_S2C_BATTLE_OVER);
            S2CMsgPVPEnd end = new S2CMsgPVPEnd();
            end.UnSerialize(wire.Expect(MessageKind.ID_S2C_PVPEnd));
            Assert.Equal(101, end.m_ucWin);
            Assert.Equal(1, end.m_usRank);
            Assert.Equal(1, bob.PvpRank);
            Assert.Equal(2, ann.PvpRank);
            Assert.Equal((int)Pvp.RankReward(1).m_BattleReward, bob.ArenaGold);
            Assert.Single(ann.PvpReports);

            // A rank better than the best so far gives its tier's diamonds inside an award bracket (9034 .. 9035).
            wire.Expect(MessageKind.ID_S2C_NOTIFY_AWARD_END);
            Assert.Equal(1, bob.PvpBestRank);
            Assert.Equal(diamonds + (int)Pvp.RankReward(1).m_DiamondReward, bob.Diamond);

            // The fight's card flip: cards are turned in order, the second for DrawTheFlop's gold, refused without it.
            CData_DrawTheFlop_Element flop = Pvp.FlopRow(bob.Level);
            S2CMsgResTurnCard turned = new S2CMsgResTurnCard();
            turned.UnSerialize(wire.Ask(MessageKind.ID_C2S_REQ_TURN_CARD, MessageKind.ID_S2C_RES_TURN_CARD, (byte)2));
            Assert.Equal(1, turned.ucResult);
            turned.UnSerialize(wire.Ask(MessageKind.ID_C2S_REQ_TURN_CARD, MessageKind.ID_S2C_RES_TURN_CARD, (byte)1));
            Assert.Equal(0, turned.ucResult);
            Assert.Equal(1, bob.ItemCount(flop.m_DropPackage1[0]));
            wire.Send(MessageKind.ID_C2S_REQ_TURN_CARD, (byte)2);
            Assert.Equal(Heroes.TipNoMoney, wire.Expect(MessageKind.ID_S2C_SHOWMSG).GetByte());
            Assert.Equal(1, wire.Expect(MessageKind.ID_S2C_RES_TURN_CARD).GetByte());
            bob.Gold = flop.m_CoinNeed2;
            turned.UnSerialize(wire.Ask(MessageKind.ID_C2S_REQ_TURN_CARD, MessageKind.ID_S2C_RES_TURN_CARD, (byte)2));
            Assert.Equal(0, turned.ucResult);
            Assert.Equal(0, bob.Gold);

            // What the arena screen reads of the player itself (1179): rank and points.
            new S2CMsgResPvpInfo().UnSerialize(wire.Ask(MessageKind.ID_C2S_REQ_PVP_INFO, MessageKind.ID_S2C_RES_PVP_INFO));
            Assert.Equal(1, UnitySystemConf.SystemData.m_PVPInfo.usRank);
            Assert.True(UnitySystemConf.SystemData.m_PVPInfo.uiPvpPoint > 0);

            bob.PvpCount = Pvp.ArenaFightsPerDay;
            entered = new S2CMsgEnterPVP();
            entered.UnSerialize(wire.Ask(MessageKind.ID_C2S_EnterPVP, MessageKind.ID_S2C_EnterPVP, new C2SMsgEnterPVP { m_usRank = 2 }));
            Assert.Equal((byte)S2CMsgEnterPVP.emEnterPVPRet.EP_NoCount, entered.m_ucRet);
            Assert.Equal(PendingBattle.None, bob.Battle);
        }
    }
}

/// <summary>
/// Two players on one stand-in server, each on its own device (its PlayerPrefs, which keep its guest account):
/// Start(device) ends the running game and starts the player again from the first scene on that device, to the
/// main city.
/// </summary>
public sealed class TwoPlayers : IDisposable
{
    public const string City = "uiRoot/UI_CityMain/uipos_CityMain/";
    public readonly List<string> Log = new List<string>();
    public readonly GameServer Server;
    readonly Dictionary<string, string> m_names = new Dictionary<string, string>();
    string m_device;

    public TwoPlayers()
    {
        Server = TestPlayer.StartServer(Log);
        // The arena opens at level 10 and the team arena at 18 (FunctionOpenLvl, CPVPEnter): the players start there.
        Server.NewPlayerLevel = 18;
        TestPlayer.Ship(Server.HttpPort);
        Create("A", "Annabel", "Male");
        Create("B", "Bertram", "Female");
    }

    /// <summary>A new device's first start: the guest signs in and creates its player.</summary>
    void Create(string device, string name, string sex)
    {
        // The new account's opening plays to the create-player screen (TestPlayer.OpeningCommands), and on to the city after it.
        string city = Start(device, "wait 100\nclick uiRoot/UI_CreatePlayer/m_Button_" + sex + "\ntype uiRoot/UI_CreatePlayer/m_uipos/m_Input_PlayerName " + name +
            "\nclick uiRoot/UI_CreatePlayer/m_uipos/m_Button_Confirm\n" + TestPlayer.OpeningEndCommands + "wait 600\nscreen\n");
        Assert.Contains(City + "m_Avatar/m_Label_AvatarName \"" + name + "\"", city);
        m_names[device] = name;
    }

    /// <summary>The record of the device's player.</summary>
    public Account Player(string device)
    {
        lock (Server.Lock)
        {
            foreach (Account a in Server.Accounts.Values)
            {
                if (a.Name == m_names[device])
                {
                    return a;
                }
            }
        }
        return null;
    }

    /// <summary>Starts the player on the device (from the first scene, the guest sign-in), then types the commands; returns what they printed.</summary>
    public string Start(string device, string commands = "wait 600\n")
    {
        string prefs = Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
        string devices = Path.Combine(TestPlayer.Root, "devices");
        Directory.CreateDirectory(devices);
        if (m_device != null)
        {
            Stop();
            File.Copy(prefs, Path.Combine(devices, m_device + ".txt"), true);
        }
        File.Delete(prefs);
        if (File.Exists(Path.Combine(devices, device + ".txt")))
        {
            File.Copy(Path.Combine(devices, device + ".txt"), prefs);
        }
        TestPlayer.Reset();
        ResMgr.Resource.UFResource.DeInit();
        DisPatch.m_EventList.Clear();
        m_device = device;
        return TestPlayer.Play("wait 400\nclick uiRoot/UI_LoginServer/m_uipos/m_Button_Guest\nwait 300\n" + commands);
    }

    /// <summary>Types the commands into the running game; returns what they printed.</summary>
    public string Type(string commands)
    {
        StringWriter output = new StringWriter();
        global::Player.RunCommands(new StringReader(commands), output);
        return output.ToString();
    }

    public bool Logged(string line)
    {
        lock (Log) { return Log.Contains(line); }
    }

    /// <summary>The game's link closes as the device is put away.</summary>
    void Stop()
    {
        if (UnitySystemConf.GameBaseAll.mjfSorket != null)
        {
            UnitySystemConf.GameBaseAll.mjfSorket.SetCloseCallback(null);
            UnitySystemConf.GameBaseAll.mjfSorket.Closed();
            UnitySystemConf.GameBaseAll.mjfSorket = null;
        }
    }

    public void Dispose()
    {
        Stop();
        Server.Dispose();
        ResMgr.Resource.UFResource.DeInit();
    }
}
