/*
 * Decides whether a level-gated panel or button is available to the player by comparing the
 * player's level with a per-panel unlock level, and shows a tip message when it is still locked. A
 * static table of boxed entries is built in PanelName order, so an entry's list index equals its
 * enum value. CheckIsOpen first refreshes the ArmyGroup entry from the parameter config, then
 * scans the table for the requested panel. Only the ArmyGroup threshold can change at runtime;
 * every other threshold is fixed by the static constructor.
 */
using System;
using System.Collections.Generic;

public class FunctionOpenLvl
{
    /// <summary>
    /// One table row: the gated panel, the minimum player level that unlocks it, and the message id
    /// shown while it is locked.
    /// </summary>
    private struct OpenLvlInfo
    {
        public FunctionOpenLvl.PanelName pname;

        public int openLvl;

        public int tipid;
    }

    public enum PanelName
    {
        PN_ArmyGroup,
        PN_PVP,
        PN_War,
        PN_Summon,
        PN_TresureButton,
        PN_LordButton,
        PN_CharmButton,
        PN_IntensifyButton,
        PN_SpringHunting,
        PN_Button_HardType
    }

    /// <summary>
    /// Entries are boxed OpenLvlInfo structs, so reading one yields a copy, and a change only takes
    /// effect if the copy is written back into the list.
    /// </summary>
    public static List<object> m_LvlInfo;

    static FunctionOpenLvl()
    {
        FunctionOpenLvl.m_LvlInfo = new List<object>();
        // pname is not set here, so it takes the enum default PN_ArmyGroup (value 0); this level
        // of 30 is only a fallback until the config refresh replaces it.
        FunctionOpenLvl.m_LvlInfo.Add(new FunctionOpenLvl.OpenLvlInfo
        {
            openLvl = 30,
            tipid = 12002
        });
        FunctionOpenLvl.m_LvlInfo.Add(new FunctionOpenLvl.OpenLvlInfo
        {
            pname = FunctionOpenLvl.PanelName.PN_PVP,
            openLvl = 10,
            tipid = 10030
        });
        FunctionOpenLvl.m_LvlInfo.Add(new FunctionOpenLvl.OpenLvlInfo
        {
            pname = FunctionOpenLvl.PanelName.PN_War,
            openLvl = 15,
            tipid = 10031
        });
        FunctionOpenLvl.m_LvlInfo.Add(new FunctionOpenLvl.OpenLvlInfo
        {
            pname = FunctionOpenLvl.PanelName.PN_Summon,
            openLvl = 1,
            tipid = 10020
        });
        FunctionOpenLvl.m_LvlInfo.Add(new FunctionOpenLvl.OpenLvlInfo
        {
            pname = FunctionOpenLvl.PanelName.PN_TresureButton,
            openLvl = 9,
            tipid = 10032
        });
        FunctionOpenLvl.m_LvlInfo.Add(new FunctionOpenLvl.OpenLvlInfo
        {
            pname = FunctionOpenLvl.PanelName.PN_LordButton,
            openLvl = 22,
            tipid = 10033
        });
        FunctionOpenLvl.m_LvlInfo.Add(new FunctionOpenLvl.OpenLvlInfo
        {
            pname = FunctionOpenLvl.PanelName.PN_CharmButton,
            openLvl = 28,
            tipid = 10034
        });
        FunctionOpenLvl.m_LvlInfo.Add(new FunctionOpenLvl.OpenLvlInfo
        {
            pname = FunctionOpenLvl.PanelName.PN_IntensifyButton,
            openLvl = 20,
            tipid = 10035
        });
        FunctionOpenLvl.m_LvlInfo.Add(new FunctionOpenLvl.OpenLvlInfo
        {
            pname = FunctionOpenLvl.PanelName.PN_SpringHunting,
            openLvl = 25,
            tipid = 10036
        });
        FunctionOpenLvl.m_LvlInfo.Add(new FunctionOpenLvl.OpenLvlInfo
        {
            pname = FunctionOpenLvl.PanelName.PN_Button_HardType,
            openLvl = 10,
            tipid = 10037
        });
    }

    /// <summary>
    /// Uses the enum value as a list index, which relies on entries being added in PanelName order.
    /// Only PN_ArmyGroup is handled: it reads UnionJoinLvLimited and keeps the old level if that
    /// row reports an error. int.Parse throws if the value is not an integer.
    /// </summary>
    public static void ChangeLvOpenNum(FunctionOpenLvl.PanelName name)
    {
        if ((int)name < FunctionOpenLvl.m_LvlInfo.Count)
        {
            FunctionOpenLvl.OpenLvlInfo openLvlInfo = (FunctionOpenLvl.OpenLvlInfo)FunctionOpenLvl.m_LvlInfo[(int)name];
            if (name == FunctionOpenLvl.PanelName.PN_ArmyGroup)
            {
                CData_ParameterConfig_Element value_ByIndex = CData_ParameterConfig.GetInstance().GetValue_ByIndex("UnionJoinLvLimited");
                if (!value_ByIndex.GetError())
                {
                    openLvlInfo.openLvl = int.Parse(value_ByIndex.m_Value);
                    // Writes the modified copy back; without this the parsed level would be lost.
                    FunctionOpenLvl.m_LvlInfo[(int)name] = openLvlInfo;
                }
            }
        }
    }

    /// <summary>
    /// Example: PN_War needs level 15, so a level-14 player gets false and, if isNeedTip is set,
    /// tip 10031; a level-15 player gets true. A panel with no entry returns false without any tip.
    /// </summary>
    public static bool CheckIsOpen(FunctionOpenLvl.PanelName name, bool isNeedTip = true)
    {
        if (name == FunctionOpenLvl.PanelName.PN_ArmyGroup)
        {
            FunctionOpenLvl.ChangeLvOpenNum(name);
        }
        for (int i = 0; i < FunctionOpenLvl.m_LvlInfo.Count; i++)
        {
            FunctionOpenLvl.OpenLvlInfo openLvlInfo = (FunctionOpenLvl.OpenLvlInfo)FunctionOpenLvl.m_LvlInfo[i];
            if (name == openLvlInfo.pname)
            {
                if (openLvlInfo.openLvl <= (int)UnitySystemConf.SystemData.m_ucLevel)
                {
                    return true;
                }
                if (isNeedTip)
                {
                    MessageTip.Instance().Creat(Enum_MessageTipType.ShowMsg_Buy_Success, (ushort)openLvlInfo.tipid, null);
                }
                return false;
            }
        }
        return false;
    }
}
