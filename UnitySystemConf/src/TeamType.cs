/// <summary>
/// The team names that StateLogic compares with a unit's myTeam; TT_TEAM1 is the first side, the
/// player team.
/// </summary>
public static class TeamType
{
    public const UnitySystemConf.BaseUnitAIBase.TeamType TT_TEAM1 = UnitySystemConf.BaseUnitAIBase.TeamType.PlayerTeam;
}
