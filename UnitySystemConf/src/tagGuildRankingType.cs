/// <summary>
/// Kinds of the guild rank request (CSMsgReqGetGroupRank.m_ucType): 2 the level board, 3 the war
/// board.
/// </summary>
public enum tagGuildRankingType
{
    UGRT_Level = 2,
    UGRT_BattlePoint = 3,
    UGRT_WantReinforce = 4,
}
