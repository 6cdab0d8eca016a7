/*
 * Lazily created singleton that opens the hero detail frame for a hero id, then clears the success
 * effect on the hero evolution panel.
 */
using UnityEngine;

public class OpenHeroInfo
{
    static OpenHeroInfo _script;
    public OpenHeroInfo()
    {
    }
    public static OpenHeroInfo Instance()
    {
        if (_script == null)
            _script = new OpenHeroInfo();
        return _script;
    }
    public void OpenHeroView(int heroId)
    {
        Mgr.UI.Active(FrameID.FRAME_HERODETAILINFO, heroId, true, eUIPrioType.Prio_Default);
        Mgr.UI.GetPanel<UIHeroEvolutionNew>(FrameID.FRAME_HEROEVOLUTIONNEW).ClearsucceedEffect();
    }
}
