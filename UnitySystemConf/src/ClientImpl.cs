/*
 * Implements ClientInterface by passing each callback's arguments, unchanged except for one index
 * cast, to one of two command objects created with the instance. Battle begin and over go to
 * battleCmd; star awards, achievements, drops, tasks, activities, boss tower, sweep and purchase
 * callbacks go to addOrUpdateCmd.
 */
using UnityEngine;

class ClientImpl:ClientInterface 
{
    /// <summary>
    /// Held for the instance's lifetime, so Begin and Over reach the same BattleCmd object.
    /// </summary>
    BattleCmd battleCmd = new BattleCmd();
    AddOrUpdateCmd addOrUpdateCmd = new AddOrUpdateCmd();

    public ClientImpl()
    {

    }


    public void BattleBegin(BattleBeginWrap battleBeginWrap)
    {
        battleCmd.Begin(battleBeginWrap);
    }


    public void BattleOver(BattleOverWrap battleOverWrap)
    {
        battleCmd.Over(battleOverWrap);
    }

    public void StarAwardAddOrUpdate(byte reqcode, uint index)
    {
        // The uint index is cast to int; in an unchecked context values above int.MaxValue wrap
        // negative, e.g. 4294967295 becomes -1.
        addOrUpdateCmd.StarAwardAddOrUpdate(reqcode, (int)index);
    }

    public void AchieveAwardAddOrUpdate(byte reqcode, byte type)
    {
        addOrUpdateCmd.AchieveAwardUpdate(reqcode, type);
    }

    public void OpenDrapItemAddOrUpdate(OpenDropItemWrap dropItem)
    {
        addOrUpdateCmd.DropItemUpdate(dropItem);
    }


    public void AcceptTaskAddOrUpdate(AcceptTaskWrap acceptTask)
    {
        addOrUpdateCmd.AcceptTaskUpdate(acceptTask);
    }


    public void ComleteTaskAddOrUpdate(byte ucRet, int uiTaskID)
    {
        addOrUpdateCmd.ComleteTaskUpdate(ucRet, uiTaskID);
    }

    public void ActivityAddOrUpdate(ActivityWrap activity)
    {
        addOrUpdateCmd.ActivityAdd(activity);
    }

    public void ReceiveBossTowerAwardUpdate(BossTowerAwardWrap towerAward)
    {
        addOrUpdateCmd.ReceiveBossTowerAwardUpdate(towerAward);
    }
    public void UnlockBossTowerUpdate(UnlockBossTowerWrap bossTower)
    {
        addOrUpdateCmd.UnlockBossTowerUpdate(bossTower);
    }
    public void ResetBossTowerUpdate(ResetBossTowerWrap resetBossTower)
    {
        addOrUpdateCmd.ResetBossTowerUpdate(resetBossTower);
    }

    public void RetSweep(SweepWrap sweep)
    {
        addOrUpdateCmd.RetSweep(sweep);
    }


    public void BuyResEctypeCount()
    {
        addOrUpdateCmd.BuyResEctypeCount();
    }
}
