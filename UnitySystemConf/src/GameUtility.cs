/*
 * Shared helper class, reached through a lazily created single instance, used for chat text
 * filtering, hero power totals, display length, activity unlock checks, effect creation and
 * day-of-week logic. Most methods read global game state or config tables and keep no state of
 * their own; mAtlas only names the emoji atlas to look up.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using UnityEngine;

public class GameUtility
{
    private static GameUtility m_Instance;

    public string mAtlas;

    public GameUtility()
    {
        this.mAtlas = "newUIsource_Expression";
    }

    public static GameUtility GetInstance()
    {
        if (GameUtility.m_Instance == null)
        {
            GameUtility.m_Instance = new GameUtility();
        }
        return GameUtility.m_Instance;
    }

    /// <summary>
    /// Detects each filtered word in a lowercased copy of the input, then replaces it
    /// case-insensitively in the original text with one star per character. Regex.Escape makes the
    /// word match literally. Example: "Hello BAD" with the word "bad" becomes "Hello ***". Entries
    /// with empty words are skipped.
    /// </summary>
    public string CheckUndueWord(string Word)
    {
        Dictionary<string, CData_Undueword_Element> all = CData_Undueword.GetInstance().GetAll();
        string text = string.Copy(Word);
        Word = Word.ToLower();
        foreach (CData_Undueword_Element current in all.Values)
        {
            if (current.m_Unduewords.Length > 0 && Word.Contains(current.m_Unduewords))
            {
                string stars = null;
                for (int i = 0; i < current.m_Unduewords.Length; i++)
                {
                    stars += "*";
                }
                text = Regex.Replace(text, Regex.Escape(current.m_Unduewords), stars, RegexOptions.IgnoreCase);
            }
        }
        return text;
    }

    /// <summary>
    /// Unlike CheckUndueWord, this check is case-sensitive and does not skip empty entries.
    /// </summary>
    public bool HaveUndueWord(string Word)
    {
        foreach (CData_Undueword_Element current in CData_Undueword.GetInstance().GetAll().Values)
        {
            if (Word.Contains(current.m_Unduewords))
            {
                return true;
            }
        }
        return false;
    }

    public int GetAllAbility()
    {
        int num = 0;
        Dictionary<int, int> heroAbility = Data_HeroProperty.GetHeroAbility();
        foreach (KeyValuePair<int, int> current in heroAbility)
        {
            num += current.Value;
        }
        return num;
    }

    public float Round(float f, int acc)
    {
        // Example: Round(3.14159, 2) scales to 314.159, rounds to 314 and divides back to 3.14.
        float num = f * Mathf.Pow(10f, (float)acc);
        return Mathf.Round(num) / Mathf.Pow(10f, (float)acc);
    }

    public int CalcAllHeroPower()
    {
        int num = 0;
        Dictionary<int, int> heroAbility = Data_HeroProperty.GetHeroAbility();
        foreach (KeyValuePair<int, int> current in heroAbility)
        {
            num += current.Value;
        }
        return num;
    }

    public int GetHeroNum()
    {
        if (Data_HeroProperty.GetHeroAbility() != null)
        {
            return Data_HeroProperty.GetHeroAbility().Count;
        }
        return 0;
    }

    /// <summary>
    /// Counts 2 for each character that needs more than one UTF-8 byte and 1 otherwise. Example:
    /// "ab" plus one CJK character gives 4.
    /// </summary>
    public int CulcGBLen(string str)
    {
        int num = 0;
        for (int i = 0; i < str.Length; i++)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(str[i].ToString());
            if (bytes.Length > 1)
            {
                num += 2;
            }
            else
            {
                num++;
            }
        }
        return num;
    }

    public int GetDarkHuntFinished()
    {
        int num = 0;
        for (int i = 0; i < UnitySystemConf.SystemData.m_vecDarkHunt.Count; i++)
        {
            if (UnitySystemConf.SystemData.m_vecDarkHunt[i].ucFlag == 1)
            {
                num++;
            }
        }
        return num;
    }

    /// <summary>
    /// Leaves atlas unchanged when there is no common atlas set or no atlas with the matching name.
    /// </summary>
    public void SetEmojAtlas(ref UIAtlas atlas)
    {
        if (Mgr.UI.CommAtlas)
        {
            for (int i = 0; i < Mgr.UI.CommAtlas.atlas.Length; i++)
            {
                if (this.mAtlas == Mgr.UI.CommAtlas.atlas[i].name)
                {
                    atlas = Mgr.UI.CommAtlas.atlas[i];
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Parents the effect first and then sets its local scale, so the scale is relative to the
    /// parent; it renders behind backObj.
    /// </summary>
    public UnityEngine.GameObject CreateEffect(UnityEngine.Object obj, UnityEngine.Vector3 pos, UnityEngine.GameObject parent, UIWidget backObj, UnityEngine.Vector3 scale)
    {
        if (obj == null)
        {
            return null;
        }
        UnityEngine.GameObject gameObject = UnityEngine.Object.Instantiate(obj, pos, UnityEngine.Quaternion.identity) as UnityEngine.GameObject;
        gameObject.transform.parent = parent.transform;
        gameObject.transform.localScale = scale;
        ChangeRenderQueue.SetGoBehindTarget(gameObject, backObj);
        gameObject.SetActive(true);
        return gameObject;
    }

    public bool IsDarkHuntingOpen()
    {
        CData_ActiveID_Element value_ByActiveID = CData_ActiveID.GetInstance().GetValue_ByActiveID(1);
        // A missing or erroring config row for activity 1 counts as open.
        return value_ByActiveID.GetError() || (int)UnitySystemConf.SystemData.m_ucLevel >= value_ByActiveID.m_Limitelevel;
    }

    public List<int> GetPVEClientShowMonsterByPassID(int ID)
    {
        List<int> list = new List<int>();
        CData_EctypeCfg_Element value_ByEctypeID = CData_EctypeCfg.GetInstance().GetValue_ByEctypeID(ID);
        if (value_ByEctypeID.GetError())
        {
            return null;
        }
        if (value_ByEctypeID.m_MonsterCfg.Length < 1)
        {
            return null;
        }
        // Only the last monster config of the stage is used; the six monster ids are returned in
        // slot order.
        CData_EctypeMonster_Element value_ByIndex = CData_EctypeMonster.GetInstance().GetValue_ByIndex(value_ByEctypeID.m_MonsterCfg[value_ByEctypeID.m_MonsterCfg.Length - 1]);
        if (value_ByIndex.GetError())
        {
            return null;
        }
        list.Add(value_ByIndex.m_MonsterID1);
        list.Add(value_ByIndex.m_MonsterID2);
        list.Add(value_ByIndex.m_MonsterID3);
        list.Add(value_ByIndex.m_MonsterID4);
        list.Add(value_ByIndex.m_MonsterID5);
        list.Add(value_ByIndex.m_MonsterID6);
        return list;
    }

    public bool IsSpringHuntingOpen()
    {
        // The level 25 here matches the PN_SpringHunting threshold in FunctionOpenLvl.
        return (int)UnitySystemConf.SystemData.m_ucLevel >= 25;
    }

    /// <summary>
    /// Turns server seconds since the Unix epoch into local time and treats each day as starting at
    /// 05:00. Example: Monday 04:30 returns 0 (Sunday), and Sunday 03:00 returns 6 (Saturday)
    /// rather than -1.
    /// </summary>
    public int GetWeekDayToday()
    {
        DateTime epoch = DateTime.Parse(DateTime.Now.ToString("1970-01-01 00:00:00"));
        DateTime serverTime = epoch.AddSeconds((double)CTools.Instance().GetSeverTime()).ToLocalTime();
        if (serverTime.DayOfWeek == DayOfWeek.Sunday)
        {
            return (serverTime.Hour >= 5) ? ((int)serverTime.DayOfWeek) : 6;
        }
        return (serverTime.Hour >= 5) ? ((int)serverTime.DayOfWeek) : ((int)serverTime.DayOfWeek - 1);
    }
}
