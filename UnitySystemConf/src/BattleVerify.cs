using System.Text;

/// <summary>
/// Checks a finished battle before its result goes to the server: every unit must be dead or
/// alive with a health inside its bounds. What it finds is kept in a log that CloseLog writes out
/// and empties.
/// </summary>
public static class BattleVerify
{
    private static StringBuilder s_Log = new StringBuilder();

    /// <summary>
    /// True when no unit of the battle has an HP below 0 or above its maximum.
    /// </summary>
    public static bool verfiy(BetterMain bm)
    {
        bool ok = true;
        s_Log.Append("battle time ").Append(bm.m_uiBattleTime).Append('\n');
        for (int i = 0; i < bm.playerList.Count; i++)
        {
            ok &= checkUnit(bm.playerList[i]);
        }
        if (bm.curreWave >= 1 && bm.curreWave - 1 < bm.emenyAllList.Count)
        {
            foreach (BaseUnitAI bu in bm.emenyAllList[bm.curreWave - 1].emenyList)
            {
                ok &= checkUnit(bu);
            }
        }
        s_Log.Append(ok ? "verify ok" : "verify failed").Append('\n');
        return ok;
    }

    private static bool checkUnit(BaseUnitAI bu)
    {
        if (bu == null)
            return true;
        HeroProperty pro = bu.GetComponent<HeroProperty>();
        if (pro == null)
            return true;
        s_Log.Append(pro.heroID).Append(' ').Append(pro.curHP).Append('/').Append(pro.maxHp).Append(bu.isDead() ? " dead" : string.Empty).Append('\n');
        return pro.curHP >= 0f && pro.curHP <= pro.maxHp + 0.001f;
    }

    public static void CloseLog()
    {
        if (s_Log.Length == 0)
            return;
        ILog.Info(s_Log.ToString());
        s_Log.Length = 0;
    }
}
