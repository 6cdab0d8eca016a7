/*
 * Shows a confirm dialog asking the player to restart after an update; confirming restarts through
 * the plugin, and the other choice quits the application.
 */
using UnityEngine;


class ReUpdateVersion
{
    static ReUpdateVersion _install;

    public static ReUpdateVersion Instance
    {
        get
        {
            // The instance is created on first access and reused afterwards.
            if (_install == null)
            {
                _install = new ReUpdateVersion();
            }
            return _install;
        }
    }

    public void ShowReUpdateDialog()
    {
        CSystemTip.Instance.ResetView();

        string msg = DataHelper.LanguageFormat("Downloadinfo12", string.Empty);
        SystemTipData data = SystemTipData.ParseData(eSystemTipType.SimpleTxt_Confirm, msg, OnRestartApp, ExitGame);
        data.strCmd = DataHelper.LanguageFormat("Downloadinfo6", string.Empty);
        Mgr.UI.Active(FrameID.FRAME_SYSTEMTIP, data, true,eUIPrioType.Prio_Default);
    }

    void OnRestartApp(System.Object obj)
    {
        ComFunc.PluginReStart();
    }

    void ExitGame(System.Object obj)
    {
        Application.Quit();
    }
}
