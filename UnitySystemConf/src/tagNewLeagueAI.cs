/// <summary>
/// Server call IDs of the union league rank requests, the MessageKind numbers that
/// CCommonRankList sends too (1241 and 1275).
/// </summary>
public enum tagNewLeagueAI
{
    NLG_CSReqGetGroupRank = MessageKind.ID_C2S_REQ_GET_GROUP_RANK,
    NLG_CSReqPlayerGPRank = MessageKind.ID_C2S_REQ_PLAYER_GP_RANK,
}
