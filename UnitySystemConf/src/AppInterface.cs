/// <summary>
/// The requests that the screens send through Mgr.RPC.Remote; AppImpl packs each into its
/// MessageKind code.
/// </summary>
interface AppInterface
{
    void battleBegin(byte[] heroIDs, byte ucType, int passID, byte selHeroID, byte achieve);
    void battleOver(int passID, byte type, byte starCount, byte percent, BetterMain battle);
    void reqSweep(int count, int passID);
    void activity();
    void worldMap(int mapID);
    void BuyResEctypeCount(int passID);
    void achieveAward(byte type);
    void achieveAwardData(byte type, int nowNum);
    void reqHeroList();
    void completeTask(int taskID);
    void openDropItem(int passID);
}
