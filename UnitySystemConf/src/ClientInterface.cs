/// <summary>
/// Declares the handlers for battle begin and end, award, drop, task, activity, boss tower, sweep
/// and purchase updates. Most take a wrapper object, while the star, achievement and
/// task-completion handlers take raw bytes and numbers, and BuyResEctypeCount takes nothing.
/// </summary>
interface ClientInterface
{
    void BattleBegin(BattleBeginWrap battleBeginWrap);
    void BattleOver(BattleOverWrap battleOverWrap);
    void StarAwardAddOrUpdate(byte reqcode, uint index);
    void AchieveAwardAddOrUpdate(byte reqcode, byte type);
    void OpenDrapItemAddOrUpdate(OpenDropItemWrap dropItem);
    void AcceptTaskAddOrUpdate(AcceptTaskWrap acceptTask);
    void ComleteTaskAddOrUpdate(byte m_ucRet, int m_uiTaskID);
    void ActivityAddOrUpdate(ActivityWrap activity);
    void ReceiveBossTowerAwardUpdate(BossTowerAwardWrap towerAward);
    void UnlockBossTowerUpdate(UnlockBossTowerWrap bossTower);
    void ResetBossTowerUpdate(ResetBossTowerWrap resetBossTower);
    void RetSweep(SweepWrap sweep);
    void BuyResEctypeCount();
}
