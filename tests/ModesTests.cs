using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using Xunit;

// The other modes' rules on the stand-in server (stubs/GameServer/Modes.cs): each request goes over the wire in
// the client's framing and its reply is read back; the prices, costs and draws come from the shipped tables.
[Collection("Player")]
public class ModesRuleTests : IDisposable
{
    readonly List<string> m_log = new List<string>();
    readonly GameServer m_server;
    readonly Wire m_wire;
    readonly Account m_account;

    public ModesRuleTests()
    {
        m_server = TestPlayer.StartServer(m_log);
        m_wire = new Wire(m_server.TcpPort);
        m_account = new Account();
        m_account.Key = "1:rules";
        m_account.Name = "Rules";
        m_account.Id = 42;
        m_account.Level = 40;
        m_account.Gold = 1000;
        m_account.Diamond = 100;
        m_account.Stamina = 50;
        m_account.Heroes[1] = new HeroRecord { Id = 1 };
        Modes.NewPlayer(m_account);
        m_server.Accounts[m_account.Key] = m_account;
        // The test's own call: the connection is this account's (the login is another group's).
        SpinWait.SpinUntil(() => m_server.Sessions.Count == 1, 2000);
        m_server.Sessions[0].Account = m_account;
    }

    public void Dispose()
    {
        Modes.Now = () => (uint)DateTimeOffset.UtcNow.ToUnixTimeSeconds();
        m_wire.Dispose();
        m_server.Dispose();
    }

    static Packet Bytes(params byte[] values)
    {
        Packet p = new Packet();
        foreach (byte b in values) { p.PutByte(b); }
        return p;
    }

    [Fact]
    public void AGunLevelCostsItsRowsGoldAndAFullPurseIsNeeded()
    {
        CData_GunSkillLevel_Element cost = ServerTables.Get<CData_GunSkillLevel>().GetValue_ByGunIDAndGunSillLv(1, 0);
        m_wire.Send(MessageKind.ID_C2S_REQ_UP_GUN, Bytes(1));
        Packet money = m_wire.Expect(MessageKind.ID_S2C_CHANGE_MONEY);
        Assert.Equal((byte)MoneyID.Money_ID_Gold, money.GetByte());
        Assert.Equal(1000u, money.GetUInt());
        Assert.Equal(-cost.m_Needmoney, money.GetInt());
        Packet up = m_wire.Expect(MessageKind.ID_S2C_RES_UP_GUN);
        Assert.Equal(1, up.GetByte());
        Assert.Equal(1, m_account.Guns[0].Level);
        Assert.Equal(1000 - cost.m_Needmoney, m_account.Gold);

        // Too little gold for the next level: refused with a tip (which also closes the waiting panel).
        m_account.Gold = 0;
        m_wire.Send(MessageKind.ID_C2S_REQ_UP_GUN, Bytes(1));
        m_wire.Expect(MessageKind.ID_S2C_SHOWMSG);
        Assert.Equal(1, m_account.Guns[0].Level);
    }

    [Fact]
    public void ATreasureChipTakesItsShardsAndNoneWithoutThem()
    {
        CData_Treasure_Element chip = ServerTables.Get<CData_Treasure>().GetValue_ByTreasureIDAndTreasureChipID(1, 1);
        m_wire.Send(MessageKind.ID_C2S_UP_TREASURE_LEVEL_REQ, Bytes(1));
        m_wire.Expect(MessageKind.ID_S2C_SHOWMSG);
        Assert.Equal(0, m_account.Treasures[0]);

        m_account.AddItem(chip.m_NeedItemID, chip.m_NeedItemNum);
        m_wire.Send(MessageKind.ID_C2S_UP_TREASURE_LEVEL_REQ, Bytes(1));
        Packet bag = m_wire.Expect(MessageKind.ID_S2C_CHANGE_BAG);
        bag.GetByte();
        Assert.Equal(1, bag.GetShort());
        Assert.Equal(chip.m_NeedItemID, bag.GetUShort());
        Assert.Equal(-chip.m_NeedItemNum, bag.GetInt());
        Packet up = m_wire.Expect(MessageKind.ID_S2C_UP_TREASURE_LEVEL_RET);
        Assert.Equal(1, up.GetByte());
        Assert.Equal(1, up.GetByte());
        Assert.Equal(0, m_account.ItemCount(chip.m_NeedItemID));
    }

    [Fact]
    public void HunterQuestsAreHunterStagesAndARefreshCostsItsDiamonds()
    {
        m_wire.Send(MessageKind.ID_C2S_REQ_HUNTER_INFO, null);
        Packet info = m_wire.Expect(MessageKind.ID_S2C_RES_HUNTER_INFO);
        Assert.Equal(1, info.GetByte());
        info.GetUInt();
        Assert.Equal(0, info.GetByte());
        short n = info.GetShort();
        Assert.Equal(Modes.HunterQuests, n);
        for (int i = 0; i < n; i++)
        {
            Assert.Equal(Modes.Hunter, ServerTables.Get<CData_EctypeCfg>().GetValue_ByEctypeID((int)info.GetUInt()).m_EctypeDifficulty);
            Assert.False(ServerTables.Get<CData_EctypeHunterReward>().GetValue_ByID((int)info.GetUInt()).GetError());
        }

        m_wire.Send(MessageKind.ID_C2S_REQ_HUNTER_REFRESH, null);
        m_wire.Expect(MessageKind.ID_S2C_CHANGE_MONEY);
        Packet refresh = m_wire.Expect(MessageKind.ID_S2C_RES_HUNTER_REFRESH);
        Assert.Equal(Modes.HunterQuests, refresh.GetShort());
        Assert.Equal(100 - (int)HunterBuyType.Normal, m_account.Diamond);

        m_account.Diamond = 0;
        m_wire.Send(MessageKind.ID_C2S_REQ_HUNTER_REFRESH, null);
        m_wire.Expect(MessageKind.ID_S2C_SHOWMSG);
    }

    [Fact]
    public void APatrolCostsStaminaAndBringsItsDropOnlyWhenItsTimeIsOver()
    {
        uint now = 1000000;
        Modes.Now = () => now;
        CData_TerritoryReward_Element row = ServerTables.Get<CData_TerritoryReward>().GetValue_ByIDAndHeroNum(1, 1);
        Packet patrol = Bytes(1, 1);
        patrol.PutShort(1);
        patrol.PutUInt(1);
        m_wire.Send(MessageKind.ID_C2S_REQ_BEGIN_TERRITORY_PATROL, patrol);
        Packet stamina = m_wire.Expect(MessageKind.ID_S2C_CHANGE_DATA);
        Assert.Equal((byte)ChangeType.ChangeType_Fatigue, stamina.GetByte());
        m_wire.Expect(MessageKind.ID_S2C_RES_BEGIN_TERRITORY_PATROL);
        Assert.Equal(50 - Modes.Param("Territory4NeedPower"), m_account.Stamina);

        m_wire.Send(MessageKind.ID_C2S_REQ_GET_TERRITORY_REWARD, Bytes(1));
        m_wire.Expect(MessageKind.ID_S2C_SHOWMSG);

        now += (uint)Modes.Param("TerritoryTime1");
        m_wire.Send(MessageKind.ID_C2S_REQ_GET_TERRITORY_REWARD, Bytes(1));
        m_wire.Expect(MessageKind.ID_S2C_RES_GET_TERRITORY_REWARD);
        Assert.True(m_account.ItemCount(row.m_DropItem[0]) >= row.m_Efficiency);
        Assert.Empty(m_account.Patrols);
    }

    [Fact]
    public void TheNoManLandsFreeRefreshesComeFirstThenItsPrice()
    {
        m_wire.Send(MessageKind.ID_C2S_REQ_NOMANLAND_INFO, null);
        Packet info = m_wire.Expect(MessageKind.ID_S2C_RES_NOMANLAND_INFO);
        info.GetByte();
        info.GetUInt();
        info.GetByte();
        info.GetUInt();
        for (int i = 0; i < Modes.NoManLandSlots; i++)
        {
            Assert.Equal(Modes.NoManLand, ServerTables.Get<CData_EctypeCfg>().GetValue_ByEctypeID((int)info.GetUInt()).m_EctypeDifficulty);
            info.GetByte();
            info.GetUInt();
        }
        for (int i = 0; i < Modes.Param("NoManLandRefreshFreeTimes"); i++)
        {
            m_wire.Send(MessageKind.ID_C2S_REQ_NOMANLAND_REFRESH, null);
            m_wire.Expect(MessageKind.ID_S2C_RES_NOMANLAND_REFRESH);
        }
        Assert.Equal(100, m_account.Diamond);
        m_wire.Send(MessageKind.ID_C2S_REQ_NOMANLAND_REFRESH, null);
        m_wire.Expect(MessageKind.ID_S2C_RES_NOMANLAND_REFRESH);
        Assert.Equal(100 - Modes.Price((int)ECOST_TYPE.ECOST_NOMANLAND_REFRESH, 0), m_account.Diamond);
    }

    [Fact]
    public void AWonVortexStageKeepsItsBestStarsAndOpensTheNextStage()
    {
        List<int> stages = Modes.StagesOf(Modes.Vortex);
        CData_EctypeCfg_Element first = ServerTables.Get<CData_EctypeCfg>().GetValue_ByEctypeID(stages[0]);
        CData_EctypeCfg_Element second = ServerTables.Get<CData_EctypeCfg>().GetValue_ByEctypeID(stages[1]);
        Assert.NotNull(Modes.BattleBegin(m_account, second));
        Assert.Null(Modes.BattleBegin(m_account, first));
        Session session = m_server.Sessions[0];
        Modes.BattleWon(session, first, 2);
        Modes.BattleWon(session, first, 1);
        Assert.Equal(1, m_account.Vortex[0].Passed);
        Assert.Equal(2, m_account.Vortex[0].GetStars(1));
        Assert.Null(Modes.BattleBegin(m_account, second));

        m_wire.Send(MessageKind.ID_C2S_REQ_MAELSTROM_INFO, null);
        Packet info = m_wire.Expect(MessageKind.ID_S2C_RES_MAELSTROM_INFO);
        Assert.Equal(3 + Modes.VortexWorlds * 5, info.Size);
        Assert.Equal(0, info.GetByte());
        Assert.Equal(2, info.GetByte());
    }

    /// <summary>A client connection in the game's framing (15-byte header, then the body).</summary>
    sealed class Wire : IDisposable
    {
        readonly TcpClient m_client = new TcpClient();
        readonly NetworkStream m_stream;

        public Wire(int port)
        {
            m_client.Connect("127.0.0.1", port);
            m_stream = m_client.GetStream();
            m_stream.ReadTimeout = 5000;
        }

        public void Send(MessageKind kind, Packet body)
        {
            byte[] data = body == null ? new byte[0] : body.GetData();
            byte[] frame = new byte[Session.HeaderSize + data.Length];
            BitConverter.GetBytes((uint)frame.Length).CopyTo(frame, 0);
            BitConverter.GetBytes((ushort)kind).CopyTo(frame, 8);
            BitConverter.GetBytes((short)0).CopyTo(frame, 10);
            data.CopyTo(frame, Session.HeaderSize);
            m_stream.Write(frame, 0, frame.Length);
        }

        /// <summary>The next message of this kind (those before it are skipped).</summary>
        public Packet Expect(MessageKind kind)
        {
            while (true)
            {
                byte[] header = Read(Session.HeaderSize);
                byte[] body = Read((int)BitConverter.ToUInt32(header, 0) - Session.HeaderSize);
                if (BitConverter.ToUInt16(header, 8) == (ushort)kind) { return new Packet(body); }
            }
        }

        byte[] Read(int n)
        {
            byte[] buffer = new byte[n];
            for (int read = 0; read < n;)
            {
                int got = m_stream.Read(buffer, read, n - read);
                if (got <= 0) { throw new EndOfStreamException(); }
                read += got;
            }
            return buffer;
        }

        public void Dispose()
        {
            m_client.Close();
        }
    }
}
