using System;
using System.Text;
using Xunit;

// The union: the stand-in's rules (the name check, levels from UnionExp and UnionSacred, who leads
// and who may put out whom) and its replies read with the client's own message classes.
[Collection("Player")]
public class UnionTests
{
    static UnionRecord NewUnion(GameServer server, Account leader, string name)
    {
        UnionRecord u = new UnionRecord();
        u.Id = server.NextUnionId++;
        u.Name = name;
        server.Unions.Add(u);
        u.Members.Add(leader);
        u.Jobs[leader] = Union.Leader;
        leader.Union = u;
        return u;
    }

    [Fact]
    public void AUnionNameTakesFourToTwentyTwoBytesAndNoOtherUnionsName()
    {
        GameServer server = new GameServer(AppContext.BaseDirectory);
        NewUnion(server, PvpTests.Player(server, 1, "Ann", 1), "Wolves");
        Assert.NotNull(Union.CheckName(server, "abc"));
        Assert.NotNull(Union.CheckName(server, new string('x', 23)));
        // Bytes, not characters: eight three-byte characters are 24 bytes.
        Assert.NotNull(Union.CheckName(server, new string('\u72fc', 8)));
        Assert.NotNull(Union.CheckName(server, "wolves"));
        Assert.Null(Union.CheckName(server, "Bears"));
        Assert.Null(Union.CheckName(server, new string('\u72fc', 7)));
    }

    [Fact]
    public void ExpRaisesTheUnionAndItsBeastByTheirTablesUpToTheLastLevel()
    {
        GameServer server = new GameServer(AppContext.BaseDirectory);
        UnionRecord u = NewUnion(server, PvpTests.Player(server, 1, "Ann", 1), "Wolves");
        CData_UnionExp levels = ServerTables.Get<CData_UnionExp>();
        int need1 = levels.GetValue_ByUnionLevel(1).m_NeedExp;
        int need2 = levels.GetValue_ByUnionLevel(2).m_NeedExp;

        Union.AddExp(u, (uint)need1 - 1);
        Assert.Equal(1, u.Level);
        Union.AddExp(u, (uint)need2 + 1);
        Assert.Equal(3, u.Level);
        Assert.Equal(0u, u.Exp);
        Assert.Equal(levels.GetValue_ByUnionLevel(3).m_MaxNum, Union.MaxMembers(u.Level));
        // Level 3 is the last row: exp gathers there without a level 4.
        Union.AddExp(u, 100000);
        Assert.Equal(3, u.Level);

        int beast1 = ServerTables.Get<CData_UnionSacred>().GetValue_Bylv(1).m_exp;
        Union.AddBossExp(u, (uint)beast1);
        Assert.Equal(2, u.BossLevel);
        Assert.Equal(0u, u.BossExp);
    }

    [Fact]
    public void ALeavingLeaderHandsTheUnionOnAndTheLastOneOutEndsIt()
    {
        GameServer server = new GameServer(AppContext.BaseDirectory);
        Account ann = PvpTests.Player(server, 1, "Ann", 1);
        Account bob = PvpTests.Player(server, 2, "Bob", 2);
        UnionRecord u = NewUnion(server, ann, "Wolves");
        u.Members.Add(bob);
        u.Jobs[bob] = Union.Member;
        bob.Union = u;

        Union.Leave(server, u, ann);
        Assert.Same(bob, u.Leader);
        Assert.Null(ann.Union);
        Union.Leave(server, u, bob);
        Assert.Empty(server.Unions);
    }

    [Fact]
    public void ACreatedUnionIsAppliedToAcceptedAndPutOutThroughItsMessages()
    {
        using (GameServer server = TestPlayer.StartServer())
        using (Wire annWire = new Wire(server))
        using (Wire bobWire = new Wire(server))
        {
            Account ann = PvpTests.Player(server, 1, "Ann", 1);
            Account bob = PvpTests.Player(server, 2, "Bob", 2);
            ann.Diamond = 100;
            annWire.Login(ann);
            bobWire.Login(bob);
            int price = Union.Parameter("GroupCreatePrice", 0);

            CSMsgResponseCreateGroup created = new CSMsgResponseCreateGroup();
            created.UnSerialize(annWire.Ask(MessageKind.ID_C2S_REQ_CREATE_GROUP, MessageKind.ID_S2C_RES_CREATE_GROUP, Create("Wolves")));
            Assert.Equal(1, created.m_ucRes);
            CSMsgResponseGetGroupInfo info = new CSMsgResponseGetGroupInfo();
            info.UnSerialize(annWire.Read(MessageKind.ID_S2C_RES_PLAYER_GROUP_INFO));
            Assert.StartsWith("Wolves\0", Encoding.UTF8.GetString(info.m_szName));
            Assert.Equal((byte)Union.Leader, info.m_ucJob);
            Assert.Equal(100 - price, ann.Diamond);
            // The same name again is refused.
            created.UnSerialize(bobWire.Ask(MessageKind.ID_C2S_REQ_CREATE_GROUP, MessageKind.ID_S2C_RES_CREATE_GROUP, Create("WOLVES")));
            Assert.Equal(0, created.m_ucRes);

            CCSMsgResponseGetGroupList list = new CCSMsgResponseGetGroupList();
            list.UnSerialize(bobWire.Ask(MessageKind.ID_C2S_REQ_GET_GROUP_INFO, MessageKind.ID_S2C_RES_GROUP_LIST, new CSMsgRequestGetGroupInfo()));
            Assert.Equal("Ann", list.m_GroupInfo[0].m_szLeader);
            CSMsgResponseJoinGroup join = new CSMsgResponseJoinGroup();
            join.UnSerialize(bobWire.Ask(MessageKind.ID_C2S_REQ_JOIN_GROUP, MessageKind.ID_S2C_RES_JOIN_GROUP, new CSMsgRequestJoinGroup { m_usID = list.m_GroupInfo[0].m_usID }));
            Assert.Equal(1, join.m_ucRes);

            CCSMsgResponseGetGroupJoinList applicants = new CCSMsgResponseGetGroupJoinList();
            applicants.UnSerialize(annWire.Ask(MessageKind.ID_C2S_REQ_GET_GROUP_JOIN_LIST, MessageKind.ID_S2C_RES_GET_GROUP_LIST, new CSMsgRequestJoinGroupApplyProc()));
            Assert.Equal("Bob", applicants.m_GroupJoinListInfo[0].m_szName);
            CSMsgResponseJoinGroupApplyProcRes accepted = new CSMsgResponseJoinGroupApplyProcRes();
            accepted.UnSerialize(annWire.Ask(MessageKind.ID_C2S_REQ_JOIN_GROUP_APPLY_PROCESS, MessageKind.ID_S2C_RES_JOIN_GROUP_APPLY_PROCESS, bob.Id, (byte)0));
            Assert.Equal(1, accepted.m_ucRes);
            bobWire.Read(MessageKind.ID_S2C_NOTIFY_JOIN_GROUP_RES);
            Assert.Same(ann.Union, bob.Union);

            // A member may not put out the leader; the leader may put out a member, who is told.
            CSMsgResponseKickGroupMember kick = new CSMsgResponseKickGroupMember();
            kick.UnSerialize(bobWire.Ask(MessageKind.ID_C2S_REQ_KICK_GROUP_MEMBER, MessageKind.ID_S2C_RES_KICK_GROUP_MEMBER, new CSMsgRequestKickGroupMember { m_uiAccountID = ann.Id }));
            Assert.Equal(0, kick.ucRes);
            kick.UnSerialize(annWire.Ask(MessageKind.ID_C2S_REQ_KICK_GROUP_MEMBER, MessageKind.ID_S2C_RES_KICK_GROUP_MEMBER, new CSMsgRequestKickGroupMember { m_uiAccountID = bob.Id }));
            Assert.Equal(1, kick.ucRes);
            bobWire.Read(MessageKind.ID_S2C_NOTIFY_KICK_GROUP_MEMBER);
            Assert.Null(bob.Union);
        }
    }

    static CSMsgRequestCreateGroup Create(string name)
    {
        CSMsgRequestCreateGroup request = new CSMsgRequestCreateGroup();
        request.m_szName = new byte[ClientComm.m_MAXNAMELENGTH];
        Encoding.UTF8.GetBytes(name).CopyTo(request.m_szName, 0);
        request.m_szDeclare = new byte[CUnionCreate.MAX_GROUP_DECLARE_LENGTH];
        request.m_ucIcon = 1;
        return request;
    }
}
