using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// Tasks, achievements, the daily sign-in and box, the seven-day act, gift codes and recharge, from the start: one
// start for the class (the shipped data, the stand-in server, a new player in the main city), then each job types
// its commands from the city and is checked on the screen and in the server's record.
public sealed class TasksFixture : IDisposable
{
    public const string City = "uiRoot/UI_CityMain/uipos_CityMain/";
    public readonly List<string> Log = new List<string>();
    public readonly GameServer Server;
    public readonly Account Account;

    public TasksFixture()
    {
        Server = TestPlayer.StartServer(Log);
        TestPlayer.Ship(Server.HttpPort);
        TestPlayer.Play(TestPlayer.OpeningCommands);
        lock (Server.Lock)
        {
            Account = Server.Accounts.Values.Single();
            // The task screen opens from the tenth stage of the first map (UI_CityMainLogic.OpenTask): the
            // campaign's progress, which no job of this group makes.
            Account.CurrentStage = 10;
        }
        string city = Type("click uiRoot/UI_CreatePlayer/m_Button_Male\nwait 20\nclick uiRoot/UI_CreatePlayer/m_uipos/m_Button_Confirm\n" + TestPlayer.OpeningEndCommands + "wait 600\nscreen\n");
        Assert.Contains(City + "m_ConsumePos/m_Task [click]", city);
    }

    /// <summary>Types the commands into the running game; returns what they printed.</summary>
    public string Type(string commands)
    {
        StringWriter output = new StringWriter();
        Player.RunCommands(new StringReader(commands), output);
        return output.ToString();
    }

    public bool Logged(string line)
    {
        lock (Log) { return Log.Contains(line); }
    }

    public void Dispose()
    {
        Server.Dispose();
        // The resource loader (ResMgr) outlives the scene: the next start makes its own.
        ResMgr.Resource.UFResource.DeInit();
    }
}

[Collection("Player")]
public class TasksTests : IClassFixture<TasksFixture>
{
    const string Bar = "uiRoot/UI_ResourceBar/m_uipos/m_Moneynumpos/";
    const string BusAct = "uiRoot/UI_BusAct/";
    const string FirstTab = BusAct + "m_uipos/m_Anchor_Left/GameObject_list/m_Panel_list/UI_BusActInfo/m_uipos/m_Button_BusActInfo";
    const string Code = "uiRoot/UI_BusPresentCode/m_uipos/";
    readonly TasksFixture m_game;

    public TasksTests(TasksFixture game)
    {
        m_game = game;
    }

    Account Record { get { return m_game.Account; } }

    static int Count(string screen, string line)
    {
        return screen.Split('\n').Count(l => l.EndsWith(line));
    }

    [Fact]
    public void TheSevenDayActsFirstDayGiftIsTaken()
    {
        string day = m_game.Type("click " + TasksFixture.City + "m_Activitypos/m_Panel/Buttonpos/m_Button_NewSever\nwait 30\nscreen\n");
        string row = "uiRoot/UI_7day/m_uipos/m_Sprite_bg1/m_Panel/UI_7dayInfo/m_uipos/";
        Assert.Contains(row + "7dayAchievementName/m_Label_name \"Free gift of the day\"", day);
        Assert.Contains(row + "m_GetItemGroup/m_ButtonGet [click]", day);
        int diamonds = Record.Diamond;

        string taken = m_game.Type("click " + row + "m_GetItemGroup/m_ButtonGet\nwait 30\nscreen\nclick uiRoot/UI_7day/m_uipos/m_TopTitle/m_Close_7day\nwait 5\n");

        // SevenDayCfg day 1: 10 diamonds and one token; the day's free gift is taken once.
        Assert.True(m_game.Logged("seven-day act day 1 reward 0: 50 x10, 5010 x1"));
        Assert.Equal(diamonds + 10, Record.Diamond);
        Assert.Equal(1, Record.Daily.SevenDay[0] & 1);
        Assert.Contains("Label_Item \"Diamond × 10\"", taken);
        Assert.Equal(Count(day, row + "m_GetItemGroup/m_ButtonGet [click]") - 1, Count(taken, row + "m_GetItemGroup/m_ButtonGet [click]"));
    }

    [Fact]
    public void TheCitysSignInButtonOpensTheMonthSignInWhichGivesTheDaysRewardOnceADay()
    {
        // The sign-in is the activity screen's page, on its sign-in tab (the second, BusAct m_WellIndex 2).
        string page = m_game.Type("click " + TasksFixture.City + "m_Activitypos/m_Panel/Buttonpos/m_Signin\nwait 30\nscreen\n");
        Assert.Contains(BusAct + "m_uipos/m_Anchor_Left/GameObject_list/m_Panel_list/UI_BusActInfo#2/m_uipos/Sprite_SelFrame sprite=everydaymark_10017a", page);
        Assert.Contains(BusAct + "UI_MonthReward/m_Label_SignTime \"Signed in 0 days this month\"", page);
        int diamonds = Record.Diamond;

        string signed = m_game.Type("click " + BusAct + "UI_MonthReward/m_Panel/UIGrid/1\nwait 30\nscreen\n");

        // MonthReward day 1 (odd and even months alike): 20 diamonds.
        Assert.Contains(BusAct + "UI_MonthReward/m_Label_SignTime \"Signed in 1 days this month\"", signed);
        Assert.True(m_game.Logged("sign-in (type 0): day 1 of the month, 50 x20"));
        Assert.Equal(diamonds + 20, Record.Diamond);
        Assert.Equal(1, Record.Daily.SignCount);
        m_game.Type("click " + BusAct + "m_uipos/m_TopTitle/m_Button_close\nwait 5\n");
    }

    [Fact]
    public void TheRechargeGiftButtonIsHiddenWhileItsPageHasNoLevelGift()
    {
        // CRechargeGiftNew.IsShowLvGift answers 0: its page lists no gift, and the city hides its button.
        string city = m_game.Type("screen\n");
        Assert.Contains(TasksFixture.City + "m_Activitypos/m_Panel/Buttonpos/m_Button_MonthCard [click]", city);
        Assert.DoesNotContain("m_Button_RechargeGift", city);
    }

    [Fact]
    public void AGiftCodeFromTheStandInsListGivesItsGiftOnceAndAnotherIsRefused()
    {
        m_game.Type("click " + TasksFixture.City + "m_Activitypos/OpenStatus/m_Button_MainCityAcitivity\nwait 30\nclick " + FirstTab + "\nwait 20\n");
        int diamonds = Record.Diamond;

        string wrong = m_game.Type("type " + Code + "InputArea/Input NOSUCHCODE\nclick " + Code + "m_Button_Enter\nwait 20\nscreen\nclick " + Code + "m_CodeFail/m_Sprite_CodeFailBack\n");
        Assert.Contains(Code + "m_CodeFail/m_Sprite_CodeFailBack [click]", wrong);
        Assert.True(m_game.Logged("present code NOSUCHCODE refused (unknown)"));
        Assert.Equal(diamonds, Record.Diamond);

        string right = m_game.Type("type " + Code + "InputArea/Input WELCOME2024\nclick " + Code + "m_Button_Enter\nwait 60\nscreen\n");
        // Present 5001: 50 diamonds and three tokens.
        Assert.Contains(Code + "m_CodeOk/m_Sprite_CodeOkBack [click]", right);
        Assert.True(m_game.Logged("present code WELCOME2024 gives 50 x50, 5010 x3"));
        Assert.Equal(diamonds + 50, Record.Diamond);

        string again = m_game.Type("click " + Code + "m_CodeOk/m_Sprite_CodeOkBack\nclick " + Code + "m_Button_Enter\nwait 20\nscreen\nclick " + BusAct + "m_uipos/m_TopTitle/m_Button_close\nwait 5\n");
        Assert.Contains("m_Label_MessageTip \"This code was used already.\"", again);
        Assert.Equal(diamonds + 50, Record.Diamond);
    }

    /// <summary>The city's recharge button, or before the first recharge's gift is taken, the first recharge's screen and its recharge button.</summary>
    string OpenRecharge()
    {
        const string Buttons = TasksFixture.City + "m_Activitypos/m_Panel/Buttonpos/";
        if (m_game.Type("screen\n").Contains(Buttons + "m_Recharge [click]"))
        {
            return "click " + Buttons + "m_Recharge\nwait 30\n";
        }
        return "click " + Buttons + "m_FirstRecharge\nwait 30\nclick uiRoot/UI_RechargeFirst/m_uipos/m_Button_BuyConfirm\nwait 30\n";
    }

    [Fact]
    public void ARechargeEndsUnpaidAndOnlyAPaymentATestMarksPaidIsCredited()
    {
        string offers = m_game.Type(OpenRecharge() + "screen\n");
        string offer = "uiRoot/UI_RechargeVip/m_uipos/m_DragBox_Recharge/m_Panel_Recharge/UI_RechargeInfo/m_uipos/";
        Assert.Contains(offer + "m_Label_name \"60 Diamonds\"", offers);
        int diamonds = Record.Diamond;

        string unpaid = m_game.Type("click " + offer + "m_Button_choose\nwait 30\nscreen\n");

        // The order (1175 -> 5089) goes to the SDK, whose store hands its receipt back; billing says it is unpaid (5219).
        RechargeOrder order = Record.Orders.Values.Single();
        Assert.True(m_game.Logged("receipt " + order.Id + " (diamond60): billing says unpaid, nothing credited"));
        Assert.Equal(diamonds, Record.Diamond);
        Assert.Equal(0u, Record.TotalCash);
        Assert.DoesNotContain("UI_ReLoading", unpaid);

        // Only the test's own call marks it paid; the store's receipt delivered again is then credited, once.
        lock (m_game.Server.Lock) { Assert.True(Tasks.SetPaid(Record, order.Id)); }
        string receipt = "store:diamond60:1:" + Record.Id + ":" + order.Id;
        GameObject.Find("GameAll").SendMessage("PaySuccess", receipt);
        // The store's receipt again only once the first is credited: a receipt still in flight is not queued twice.
        string paid = TestPlayer.WaitFor("uiRoot/UI_RechargeVip/m_uipos/m_vipschedule/m_Label_VipLevel1 \"1\"");
        GameObject.Find("GameAll").SendMessage("PaySuccess", receipt);
        m_game.Type("wait 30\nclick uiRoot/UI_RechargeVip/m_TopTitle/m_Close_Recharge\nwait 5\n");
        Assert.True(m_game.Logged("receipt " + order.Id + " paid: 60 diamonds credited"));
        Assert.True(m_game.Logged("receipt " + order.Id + " (diamond60): credited already"));
        Assert.Equal(diamonds + 60, Record.Diamond);
        Assert.Equal(99u, Record.TotalCash);
        Assert.Equal(1, Record.VipLevel);
        Assert.Contains("uiRoot/UI_RechargeVip/m_uipos/m_vipschedule/m_Label_VipLevel1 \"1\"", paid);

        // The first recharge's gift (Present 2001: 100 diamonds and five tokens) is now there to take, once.
        const string First = "uiRoot/UI_RechargeFirst/m_uipos/";
        string first = m_game.Type("click " + TasksFixture.City + "m_Activitypos/m_Panel/Buttonpos/m_FirstRecharge\nwait 30\nscreen\n");
        Assert.Contains(First + "m_Button_GetConfirm [click]", first);
        string gift = m_game.Type("click " + First + "m_Button_GetConfirm\nwait 30\nscreen\n");
        Assert.True(m_game.Logged("activity 0/0 taken: 50 x100, 5010 x5"));
        Assert.Equal(diamonds + 160, Record.Diamond);
        Assert.DoesNotContain("| " + First, gift);
        Assert.Contains(TasksFixture.City + "m_Activitypos/m_Panel/Buttonpos/m_Recharge [click]", gift);
        Assert.DoesNotContain(TasksFixture.City + "m_Activitypos/m_Panel/Buttonpos/m_FirstRecharge [click]", gift);
    }

    [Fact]
    public void AVipPackIsBoughtWithDiamondsOnTheVipPage()
    {
        const string Vip = "uiRoot/UI_RechargeVip/m_vipuipos/";
        string page = m_game.Type(OpenRecharge() + "click uiRoot/UI_RechargeVip/m_uipos/m_Button_seevip\nwait 10\nscreen\n");
        // The page of the player's VIP level: its pack (Vip row: the item 5003, price 10 at VIP 0, 50 at VIP 1).
        int level = Record.VipLevel;
        int price = level == 0 ? 10 : 50;
        Assert.Contains(Vip + "m_Label_VipLevel \"VIP " + level + " pack\"", page);
        Assert.Contains(Vip + "m_Label_rebateold \"Now " + price + "\"", page);
        // Its privileges, from its Vip row (m_GetGoldTime, m_Fatigue, m_BuyEctype, m_Retroactive, m_Vortex, m_TerritorySpace).
        Assert.Contains(Vip + "DragBox_VipText/Panel_VipText/m_Label_VipText \"Gold Hand: " + (level == 0 ? "5 turns a day\\nStamina: 2 buys" : "10 turns a day\\nStamina: 4 buys"), page);
        int diamonds = Record.Diamond;

        string bought = m_game.Type("click " + Vip + "m_Button_sellvip\nwait 30\nscreen\nclick uiRoot/UI_RechargeVip/m_TopTitle/m_Close_Recharge\nwait 5\n");

        // Present 5003: ten tokens; the pack is bought once (Forever bit 1 + level).
        Assert.True(m_game.Logged("activity 4/" + level + " taken for " + price + " diamonds: 5010 x10"));
        Assert.Equal(diamonds - price, Record.Diamond);
        Assert.NotEqual(0, Record.Daily.Forever[0] & (1 << (1 + level)));
        Assert.DoesNotContain("| " + Vip + "m_Button_sellvip [click]", bought);
    }

    [Fact]
    public void ATaskIsTakenAfterTheGoldHandFillsIt_ThenTheLevelAchievementItGivesAndTheDailyBox()
    {
        const string Task = "uiRoot/UI_Task/m_uipos/DragBox/m_Panel/1/m_uipos/";
        const string Hand = "uiRoot/UI_GetGoldHandEx/m_uipos/";
        string tasks = m_game.Type("click " + TasksFixture.City + "m_ConsumePos/m_Task\nwait 30\nscreen\n");
        Assert.Contains(Task + "m_Sprite_BgDaily/m_Label_DailyTitle \"Gold Rush\"", tasks);
        Assert.Contains(Task + "m_ButtonGo/m_Label_value \"0/1\"", tasks);
        Assert.DoesNotContain(Task + "m_ButtonGet [click]", tasks);

        // Its "go" opens the gold hand: one turn (GetGold 1: 10 diamonds for 100 gold) fills it.
        string filled = m_game.Type("click " + Task + "m_ButtonGo\nwait 30\nclick " + Hand + "BG_Sprite_upframe/m_Button_get1time\nwait 30\nclick " + Hand + "m_Button_close\nwait 10\nscreen\n");
        Assert.True(m_game.Logged("gold hand: 10 diamonds for 100 gold (x1), turn 1"));
        Assert.Equal(1, Record.Tasks[1]);
        Assert.Contains(Task + "m_ButtonGet [click]", filled);

        // Taken: 200 exp (level 2 by the Exp table) and a token; the row leaves the list.
        string taken = m_game.Type("click " + Task + "m_ButtonGet\nwait 60\nscreen\n");
        Assert.True(m_game.Logged("task 1 claimed: 5010 x1, exp 200"));
        Assert.False(Record.Tasks.ContainsKey(1));
        Assert.Equal(2, Record.Level);
        Assert.Contains("uiRoot/UI_Levelup/m_uipos/GameObject_Levelup/m_Label_Level2 \"2\"", taken);
        Assert.DoesNotContain("| " + Task, taken);
        Assert.Contains("uiRoot/UI_Task/dailytaskuipos/m_Label_schedule \"Daily tasks done: 1\"", taken);

        // The level achievement (type 1, tier 1: level 2) is now taken: 20 diamonds and a token; tier 2 shows.
        const string Row = "uiRoot/UI_Achievement/m_uipos/DragBox/m_Panel/UI_AchievementInfo/m_uipos/";
        string achievements = m_game.Type("click uiRoot/UI_Levelup/m_uipos/m_Button_Close\nclick uiRoot/UI_Task/m_uipos/m_Button_Achievement\nwait 30\nscreen\n");
        Assert.Contains(Row + "m_Label_name \"Level 2\"", achievements);
        int diamonds = Record.Diamond;
        string achieved = m_game.Type("click " + Row + "m_ButtonGet\nwait 30\nscreen\n");
        Assert.True(m_game.Logged("achievement 1 tier 1 claimed: 50 x20, 5010 x1"));
        Assert.Equal(diamonds + 20, Record.Diamond);
        Assert.Equal(1, Record.Achievements[0].Index);
        Assert.Contains(Row + "m_Label_name \"Level 3\"", achieved);
        Assert.DoesNotContain(Row + "m_ButtonGet [click]", achieved);

        // One daily task done opens the first daily box (DailyTask 0/1: Present 5002, 20 diamonds and a token).
        diamonds = Record.Diamond;
        string box = m_game.Type("click uiRoot/UI_Achievement/m_uipos/m_Button_Task\nwait 30\nclick uiRoot/UI_Task/dailytaskuipos/m_Button_box1\nwait 20\nclick uiRoot/UI_TaskDailyAward/m_uipos/m_Button_Confirm\nwait 30\nscreen\nclick uiRoot/UI_Task/m_uipos/m_TopTitle/m_Close_Task\nwait 5\n");
        Assert.True(m_game.Logged("daily box 1 taken: 50 x20, 5010 x1"));
        Assert.Equal(diamonds + 20, Record.Diamond);
        Assert.Contains("uiRoot/UI_Task/dailytaskuipos/m_Button_box1/m_Background_box1 sprite=task_combox_0003", box);
    }

    [Fact]
    public void ClaimsTheRecordDoesNotAllowAreRefused()
    {
        using (Peer client = Peer.Login(m_game.Server, "Rules" + Guid.NewGuid().ToString("N").Substring(0, 6)))
        {
            Account a = client.Account;
            int diamonds = a.Diamond;
            // A task not finished (Gold Rush, 0 of 1): 5035 u8 ret, i32 task.
            Assert.Equal(new byte[] { 2, 1, 0, 0, 0 }, client.Ask(MessageKind.ID_C2S_COMLETETASK_REQ, MessageKind.ID_S2C_COMLETETASK_RET, 1).GetData());
            // The level achievement's first tier (level 2) at level 1: 5033 u8 ret, u8 type.
            Assert.Equal(new byte[] { 2, 1 }, client.Ask(MessageKind.ID_C2S_RECEIVE_ACHIEVE_AWARD, MessageKind.ID_S2C_RECEIVE_ACHIEVE_AWARD, (byte)1).GetData());
            // The seven-day act's second day on the account's first day: 5097 u8 ret.
            Assert.Equal(new byte[] { 1 }, client.Ask(MessageKind.ID_C2S_REQ_SENVEN_DAY, MessageKind.ID_S2C_RES_SENVEN_DAY, (byte)1, (byte)0, (byte)0).GetData());
            // Today's sign-in twice: the second is refused (5042 ret 1, still one day signed).
            Assert.Equal(0, client.Ask(MessageKind.ID_C2S_SIGN_REQ, MessageKind.ID_S2C_SIGN_RET).GetByte());
            Assert.Equal(new byte[] { 1, 0, 1, 1, 0 }, client.Ask(MessageKind.ID_C2S_SIGN_REQ, MessageKind.ID_S2C_SIGN_RET).GetData().Take(5).ToArray());
            // The first daily box before any daily task: refused with 5028.
            client.Ask(MessageKind.ID_C2S_RECTASKACTYVITY_AWARD_REQ, MessageKind.ID_S2C_SHOWMSG, (byte)1);
            // A gift code: listed, once (0, then 3 used); unlisted (1).
            Assert.Equal(new byte[] { 1 }, client.Ask(MessageKind.ID_C2S_REQ_CARD_VERIFY, MessageKind.ID_S2C_RES_CARD_VERIFY, "NOSUCHCODE").GetData());
            Assert.Equal(new byte[] { 0 }, client.Ask(MessageKind.ID_C2S_REQ_CARD_VERIFY, MessageKind.ID_S2C_RES_CARD_VERIFY, "WELCOME2024").GetData());
            Assert.Equal(new byte[] { 3 }, client.Ask(MessageKind.ID_C2S_REQ_CARD_VERIFY, MessageKind.ID_S2C_RES_CARD_VERIFY, "welcome2024").GetData());
            // A receipt for no order, and one for an order billing has not seen paid: 5219 u8 ret.
            Assert.Equal(new byte[] { 2 }, client.Ask(MessageKind.ID_C2S_REQ_VERIFY_RECEIPT, MessageKind.ID_S2C_RES_VERIFY_RECEIPT, Receipt("12345")).GetData());
            byte[] order = client.Ask(MessageKind.ID_C2S_REQ_GET_ORDER, MessageKind.ID_S2C_RES_GET_ORDER, (byte)1).GetData();
            Assert.Equal(new byte[] { 0, 1 }, order.Take(2).ToArray());
            Assert.Equal(new byte[] { 1 }, client.Ask(MessageKind.ID_C2S_REQ_VERIFY_RECEIPT, MessageKind.ID_S2C_RES_VERIFY_RECEIPT, Receipt(BitConverter.ToUInt64(order, 2).ToString())).GetData());

            Assert.Equal(0, a.Tasks[1]);
            Assert.Equal(0, a.Achievements[0].Index);
            Assert.Equal(0, a.Daily.SevenDay[1]);
            Assert.Equal(1, a.Daily.SignCount);
            Assert.Equal(0, a.Daily.TaskActivityAwardFlag);
            // Only the first sign-in (20) and the gift code (50) paid out.
            Assert.Equal(diamonds + 20 + 50, a.Diamond);
            Assert.Equal(0u, a.TotalCash);
        }
    }

    static object[] Receipt(string receipt, string product = "diamond60")
    {
        return new object[] { "store", product, (byte)1, receipt, string.Empty };
    }

    /// <summary>The activity screen opened on its tab n (BusAct rows by m_WellIndex: 3 daily bonus, 5 VIP weekly gifts, 8 turntable, 10 share, 12 exchange shop).</summary>
    static string Tab(int n)
    {
        return "click " + BusAct + "m_uipos/m_Anchor_Left/GameObject_list/m_Panel_list/UI_BusActInfo#" + n + "/m_uipos/m_Button_BusActInfo\nwait 30\n";
    }

    const string OpenBusAct = "click " + TasksFixture.City + "m_Activitypos/OpenStatus/m_Button_MainCityAcitivity\nwait 30\n";
    const string CloseBusAct = "click " + BusAct + "m_uipos/m_TopTitle/m_Button_close\nwait 5\n";

    [Fact]
    public void TheActivityPagesTurntableVipWeeklyGiftDailyBonusAndShareArePaidAsTheirTablesSay()
    {
        const string Wheel = "uiRoot/UI_BusShotTurntable/m_uipos/";
        m_game.Type(OpenBusAct);
        int diamonds = Record.Diamond;

        // A shot (ParameterConfig ShootCost 10) wins one of the wheel's ShootReward prizes; five shots are left.
        string shot = m_game.Type(Tab(8) + "click " + Wheel + "GameObject_Shot/m_Button_Shot\nwait 200\nclick " + Wheel + "m_GameObject_BDbg/m_Button_Confirm\nwait 5\nscreen\n");
        Assert.Equal(1, Record.Daily.ActShootTimes);
        int prize = (int)Record.ShootTotal + 10;
        Assert.Contains(new[] { 5, 10, 15, 20, 30, 50 }, n => n == prize);
        Assert.True(m_game.Logged("turntable shot 1 for 10 diamonds wins " + prize));
        Assert.Contains(Wheel + "m_GameObject_LastTime/m_Label_BulltNum \"5\"", shot);

        // VIP 0's weekly gift (BusActWell 4/1) for Vip m_WeeklySpePrice 20: the day's diamonds spent reach the daily bonus's first tier (20).
        const string Gift = "uiRoot/UI_BusActVIPGift/m_uipos/";
        string gift = m_game.Type(Tab(5) + "click " + Gift + "GameObject_GiftInfoSelect/m_Button_GiftBuy\nwait 30\nscreen\n");
        Assert.True(m_game.Logged("activity tier 4/1 taken for 20 diamonds: 5010 x5"));
        // The page still shows VIP 0's gift, now bought: its prices, no buy or recharge button, its bag marked.
        Assert.Contains(Gift + "GameObject_GiftInfoSelect/GameObject_GiftInfoTitle/m_Label_GiftInfoTitle1 \"VIP 0\"", gift);
        Assert.Contains(Gift + "GameObject_GiftInfoSelect/GameObject_GiftPrice/m_Label_GiftVIPPriceNum \"20\"", gift);
        Assert.DoesNotContain("| " + Gift + "GameObject_GiftInfoSelect/m_Button_GiftBuy", gift);
        Assert.DoesNotContain(Gift + "GameObject_GiftInfoSelect/m_Button_GiftRecharge", gift);
        Assert.Contains(Gift + "GameObject_BagSelect/m_Panel_Bag/UI_BusActVIPGiftBagInfo/m_uipos/m_Button_BagIcon/m_yigouuipos/m_Label_BagIconyigou \"Lv0\"", gift);
        string bonus = m_game.Type(Tab(3) + "click uiRoot/UI_BusActDayWell/m_uipos/m_RewardBox/m_Panel/UI_BusActRewardInfo/m_uipos/m_Button_get\nwait 30\nscreen\n");
        Assert.True(m_game.Logged("activity tier 1/1 taken: 5010 x2"));
        Assert.NotEqual(0, Record.Daily.BusActFlags[0] & 1);
        Assert.DoesNotContain("UI_BusActRewardInfo/m_uipos/m_Button_get [click]", bonus);
        Assert.Equal(diamonds - 10 + prize - 20, Record.Diamond);

        // The share (the SDK's answer) pays ParameterConfig ShareReward, the gift pack 5001, which the client opens.
        string shared = m_game.Type(Tab(10) + "click uiRoot/UI_BusActShare/m_uipos/m_Button_Share\nwait 60\nscreen\n" + CloseBusAct);
        Assert.True(m_game.Logged("share 1: 5001 x1"));
        Assert.True(m_game.Logged("used 5001 x1: money 50 +50, item 5001 -1, item 5010 +3"));
        Assert.DoesNotContain("uiRoot/UI_BusActShare/m_uipos/m_Button_Share [click]", shared);
    }

    [Fact]
    public void TheExchangeShopSellsUpToItsLimitAndAPriceNotMetIsRefused()
    {
        const string Shop = "uiRoot/UI_BusExchangeShop/m_uipos/m_RewardBox/m_Panel/";
        int gold = Record.Gold;
        string bought = m_game.Type(OpenBusAct + Tab(12) + "click " + Shop + "UI_BusExchangeShopInfo/m_uipos/m_Button_exchange\nwait 30\n" +
            "click " + Shop + "UI_BusExchangeShopInfo/m_uipos/m_Button_exchange\nwait 30\nclick " + Shop + "UI_BusExchangeShopInfo#2/m_uipos/m_Button_exchange\nwait 5\nscreen\n");

        // ShopActiveItem 1/0: two tokens for 100 gold, twice at most; 1/1 the sword for 5000 gold, more than the player has.
        Assert.True(m_game.Logged("activity shop 1 goods 0 bought for 100 of 51: 5010 x2 (2 of 2)"));
        Assert.True(m_game.Logged("activity shop 1 goods 1 refused: needs 5000 of 51"));
        Assert.Equal(gold - 200, Record.Gold);
        Assert.Equal(new ushort[] { 2, 0 }, Record.ActShopBought[1]);
        Assert.Contains(Shop + "UI_BusExchangeShopInfo/m_uipos/m_Label_lackNum \"2/2\"", bought);
        Assert.DoesNotContain(Shop + "UI_BusExchangeShopInfo/m_uipos/m_Button_exchange [click]", bought);
        Assert.Contains("m_Label_MessageTip \"Not enough gold.\"", bought);
        m_game.Type("wait 100\nclick uiRoot/UI_BusExchangeShop/m_uipos/m_TopTitle/m_Button_Closeshop\nwait 5\n" + CloseBusAct);
    }

    [Fact]
    public void TheGrowthFundIsBoughtThenItsLevelRowIsTaken()
    {
        const string Fund = "uiRoot/UI_GrowFund/";
        int diamonds = Record.Diamond;
        string fund = m_game.Type("click " + TasksFixture.City + "m_Activitypos/m_Panel/Buttonpos/m_GrowFounds\nwait 40\nclick " + Fund + "m_uipos_pagelevel/m_Button_buy\nwait 30\n" +
            "click " + Fund + "m_uipos/DragBox/m_Panel/UI_GrowFundInfo/m_uipos/m_Button_choose\nwait 30\nscreen\nclick " + Fund + "m_uipos/m_TopTitle/m_Close_GrowFund\nwait 5\n");

        // ParameterConfig GrowthfundPrice 50; Growfund 1: 60 diamonds at level 1 (Forever bits 16, the fund, and 17, its row).
        Assert.True(m_game.Logged("growth fund bought for 50 diamonds"));
        Assert.True(m_game.Logged("activity 6/1 taken: 50 x60"));
        Assert.Equal(diamonds + 10, Record.Diamond);
        Assert.Equal(3, Record.Daily.Forever[2] & 3);
        Assert.Contains(Fund + "m_uipos_pagelevel/m_Label_havednums \"Claimed: 60 diamonds\"", fund);
    }

    [Fact]
    public void TheFestivalsFirstDayGiftAndAShopGoodsAreTakenOnce()
    {
        const string Festival = "uiRoot/UI_FestivalActivity/m_uipos/";
        const string Row = Festival + "m_RewardBox/m_Panel/UI_FestivalActivityInfo/m_uipos/";
        string gift = m_game.Type("click " + TasksFixture.City + "m_Activitypos/m_Panel/Buttonpos/m_Button_FestivalActivity\nwait 40\nclick " + Row + "m_GameObject_FestivalA1/m_GetItemGroup/m_ButtonGet\nwait 30\nscreen\n");
        // HolidayReward 1/1: 10 diamonds and a token on the festival's first day (HolidayFlag1 bit 0).
        Assert.True(m_game.Logged("holiday 1 reward 1 taken: 50 x10, 5010 x1"));
        Assert.Equal(1, Record.HolidayFlag1 & 1);
        Assert.DoesNotContain(Row + "m_GameObject_FestivalA1/m_GetItemGroup/m_ButtonGet [click]", gift);

        // The festival shop (ShopActiveItem 101/0): three tokens for 200 gold, once.
        string shop = m_game.Type("click " + Festival + "m_GameObject_ButtonPos/m_Button_ActInfo(Clone)#4\nwait 20\nclick " + Row + "m_GameObject_FestivalA2/m_Button_exchange\nwait 30\nscreen\nclick " + Festival + "m_TopTitle/m_Button_close\nwait 5\n");
        Assert.True(m_game.Logged("activity shop 101 goods 0 bought for 200 of 51: 5010 x3 (1 of 1)"));
        Assert.Contains(Row + "m_GameObject_FestivalA2/m_Label_lackNum \"1/1\"", shop);
        Assert.DoesNotContain(Row + "m_GameObject_FestivalA2/m_Button_exchange [click]", shop);
    }

    [Fact]
    public void TheSevenDayActsPlayStepIsTakenAtTheStageReached()
    {
        const string Row = "uiRoot/UI_7day/m_uipos/m_Sprite_bg1/m_Panel/UI_7dayInfo/m_uipos/";
        string play = m_game.Type("click " + TasksFixture.City + "m_Activitypos/m_Panel/Buttonpos/m_Button_NewSever\nwait 30\nclick uiRoot/UI_7day/m_uipos/TypeButtons/m_Button_game\nwait 10\nscreen\n");
        Assert.Contains(Row + "7dayAchievementName/m_Label_name \"Reach the Border Road\"", play);
        int diamonds = Record.Diamond;

        m_game.Type("click " + Row + "m_GetItemGroup/m_ButtonGet\nwait 30\nclick uiRoot/UI_7day/m_uipos/TypeButtons/m_Button_everyday\nwait 5\nclick uiRoot/UI_7day/m_uipos/m_TopTitle/m_Close_7day\nwait 5\n");
        // SevenDayAchievement 1/1: the stage reached (map 1, stage 10 in the fixture's record: 110) is past 101; 10 diamonds.
        Assert.True(m_game.Logged("seven-day act day 1 reward 3: 50 x10"));
        Assert.Equal(diamonds + 10, Record.Diamond);
        Assert.Equal(1, Record.Daily.AchievementIndex1[0]);
    }

    [Fact]
    public void ActivityClaimsTheRecordDoesNotAllowAreRefused()
    {
        using (Peer client = Peer.Login(m_game.Server, "Acts" + Guid.NewGuid().ToString("N").Substring(0, 6)))
        {
            Account a = client.Account;
            // The daily bonus's first tier before any diamond is spent; the growth fund's row before the fund is bought.
            client.Ask(MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, MessageKind.ID_S2C_SHOWMSG, (byte)1, (byte)1);
            Assert.Equal(new byte[] { 1, 0, 6, 0, 1, 0 }, client.Ask(MessageKind.ID_C2S_ACTIVITYEVENT, MessageKind.ID_S2C_ACTIVITYEVENT, (ushort)6, (ushort)1).GetData());
            // The festival's day 1 gift twice: the second is refused, the flags unchanged (5150 after the first).
            Assert.Equal(1, client.Ask(MessageKind.ID_C2S_REQ_GET_HOLIDAY_REWARD, MessageKind.ID_S2C_RES_GET_HOLIDAY_REWARD, (byte)1, (byte)1).GetByte());
            client.Ask(MessageKind.ID_C2S_REQ_GET_HOLIDAY_REWARD, MessageKind.ID_S2C_SHOWMSG, (byte)1, (byte)1);
            // The limited recharge's first goal with nothing recharged.
            client.Ask(MessageKind.ID_C2S_REQ_GET_HOLIDAY_REWARD, MessageKind.ID_S2C_SHOWMSG, (byte)3, (byte)1);
            // The spring hunt shop's goods 3 needs a best hunt of 10.
            client.Ask(MessageKind.ID_C2S_REQ_BUY_ACHIEVE_SHOP_ITEM, MessageKind.ID_S2C_SHOWMSG, (byte)3);
            // The VIP weekly gifts (type 4, the well the VIP level + 1): VIP 1's at VIP 0 refused; VIP 0's once, for its Vip
            // m_WeeklySpePrice (20).
            int before = a.Diamond;
            client.Ask(MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, MessageKind.ID_S2C_SHOWMSG, (byte)4, (byte)2);
            Assert.Equal(new byte[] { 4, 1 }, client.Ask(MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, MessageKind.ID_S2C_RES_BUS_ACT_REWARD, (byte)4, (byte)1).GetData());
            client.Ask(MessageKind.ID_C2S_REQ_BUS_ACT_REWARD, MessageKind.ID_S2C_SHOWMSG, (byte)4, (byte)1);
            Assert.Equal(before - 20, a.Diamond);
            Assert.Equal(1, a.Daily.BusActFlags[3]);
            // The noon's stamina (the tests' clock is at noon) once: 5083 u8 result, u8 kind.
            Assert.Equal(new byte[] { 0, 1 }, client.Ask(MessageKind.ID_C2S_RECEIVE_FATIGUE_REQ, MessageKind.ID_S2C_RECEIVE_FATIGUE_RET, (byte)1).GetData());
            Assert.Equal(new byte[] { 1, 1 }, client.Ask(MessageKind.ID_C2S_RECEIVE_FATIGUE_REQ, MessageKind.ID_S2C_RECEIVE_FATIGUE_RET, (byte)1).GetData());
            // The month card's reward without a card: refused; billing answers unpaid, so only a paid order (the test's own call) buys one.
            client.Ask(MessageKind.ID_C2S_REQ_ACTIVITY_REWARD, MessageKind.ID_S2C_SHOWMSG, (byte)0, (byte)7);
            byte[] order = client.Ask(MessageKind.ID_C2S_REQ_GET_ORDER, MessageKind.ID_S2C_RES_GET_ORDER, (byte)7).GetData();
            lock (m_game.Server.Lock) { Assert.True(Tasks.SetPaid(a, BitConverter.ToUInt64(order, 2))); }
            Assert.Equal(new byte[] { 0 }, client.Ask(MessageKind.ID_C2S_REQ_VERIFY_RECEIPT, MessageKind.ID_S2C_RES_VERIFY_RECEIPT, Receipt(BitConverter.ToUInt64(order, 2).ToString(), "monthcard")).GetData());
            Assert.InRange(a.ShopTimeA, GameServer.Now() + 30 * 86400 - 5, GameServer.Now() + 30 * 86400);
            int diamonds = a.Diamond;
            Assert.Equal(new byte[] { 0, 0, 7 }, client.Ask(MessageKind.ID_C2S_REQ_ACTIVITY_REWARD, MessageKind.ID_S2C_RES_ACTIVITY_REWARD, (byte)0, (byte)7).GetData());
            client.Ask(MessageKind.ID_C2S_REQ_ACTIVITY_REWARD, MessageKind.ID_S2C_SHOWMSG, (byte)0, (byte)7);

            // Only the stamina (100), the festival's gift (10 diamonds) and the card's day (100 diamonds) paid out.
            Assert.Equal(diamonds + 100, a.Diamond);
            Assert.Equal(120 + 100, a.Stamina);
            Assert.Equal(1, a.HolidayFlag1);
            Assert.Equal(0, a.HolidayCashFlag);
            Assert.Equal(0, a.Daily.BusActFlags[0]);
            Assert.Equal(0, a.ShopFlags[0]);
        }
    }
}
