/// <summary>
/// Holds one boss identifier, set after construction through BossID.
/// </summary>
class BossTowerTeamProp 
{
    public BossTowerTeamProp() { }
    public int BossID { get; set; }
}
