/// <summary>
/// Takes the server's update notices that ClientImpl forwards. Where a screen already changed its
/// own data when it sent the request (the boss tower and bought entries), the notice needs nothing
/// more here; a star chest, task or achievement taken is applied when its answer comes.
/// </summary>
class AddOrUpdateCmd
{
    /// <summary>
    /// A star chest given (reqcode 0) is marked taken by the screen that asked for it: the map's
    /// chest list (OpenStarReward) or the vortex's reward panel (CVortexReward).
    /// </summary>
    public void StarAwardAddOrUpdate(byte reqcode, int index)
    {
        if (reqcode != 0)
            return;
        OpenStarReward chests = Mgr.UI.GetPanel<OpenStarReward>(FrameID.STARREWARD_FRAME);
        if (chests.Actived)
            chests.RewardComplete(index);
        CVortexReward vortex = Mgr.UI.GetPanel<CVortexReward>(FrameID.FRAME_VORTEXGETREWARD);
        if (vortex.Actived)
            vortex.ReceiveMsgGetReward(index);
    }

    public void AchieveAwardUpdate(byte reqcode, byte type)
    {
        if (reqcode == 0)
        {
            AchievementFrame.UpdateData(type);
        }
    }

    /// <summary>
    /// A chest's drop pops up on the map.
    /// </summary>
    public void DropItemUpdate(OpenDropItemWrap dropItem)
    {
        MapFrame frame = Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME);
        if (frame != null)
        {
            frame.BoxAward(dropItem);
        }
    }

    public void AcceptTaskUpdate(AcceptTaskWrap acceptTask)
    {
    }

    public void ComleteTaskUpdate(byte ucRet, int uiTaskID)
    {
        TaskFrame frame = Mgr.UI.GetFrame(FrameID.TASK_FRAME) as TaskFrame;
        if (ucRet == 0 && frame != null)
        {
            frame.CompleteTaskEffect(uiTaskID);
        }
    }

    /// <summary>
    /// The activity counters replace the ones held, whole.
    /// </summary>
    public void ActivityAdd(ActivityWrap activity)
    {
        SystemGlobal.m_activity = activity;
        SystemGlobal.bHasGetActivityPack = true;
    }

    public void ReceiveBossTowerAwardUpdate(BossTowerAwardWrap towerAward)
    {
    }

    public void UnlockBossTowerUpdate(UnlockBossTowerWrap bossTower)
    {
    }

    public void ResetBossTowerUpdate(ResetBossTowerWrap resetBossTower)
    {
    }

    /// <summary>
    /// The sweep result opens the sweep screen, which shows each round's awards.
    /// </summary>
    public void RetSweep(SweepWrap sweep)
    {
        Mgr.UI.Active(FrameID.FRAME_ECTYPESWEEPINFO, sweep);
    }

    public void BuyResEctypeCount()
    {
    }
}
