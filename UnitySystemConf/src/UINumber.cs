/*
 * Spawns floating text objects from the prefab pool and keeps one cached skill-name banner for
 * fights. The per-use factories take a pooled prefab, place it, set its label text and, except in
 * CreatUINumberEx, add a UINumber. Start then ties the object's TweenPosition finish to DestroyGo,
 * so the object removes itself after the tween. The banner path is ordered: preInstanceFightNumber
 * creates it hidden, CreatUINumberForFight refills it, replays it and times it out, and
 * destroyFightNumber removes it. Both banner methods check the low-performance setting to skip
 * tweens and title objects.
 */
using UnityEngine;

public class UINumber : MonoBehaviour
{
    /// <summary>
    /// 显示常规伤害
    /// 字体：  UI_HeromainShowText
    /// 颜色：  暂时为默认绿黄
    /// 大小：  中间
    /// </summary>
    /// <param name="pos">预设在什么下面</param>
    /// <param name="showString">显示的文字</param>
    public static void CreatUINumber(Transform pos, string showString, float delay = 0)
    { 
        GameObject obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeromainShowText);
        // Adding the component is what later makes Start hook the self-destruct onto the tween.
        obj.AddComponent <UINumber>(); 
        
        // The object is placed under the anchor before it is activated, so it appears at the
        // anchor.
        SetPos(obj, pos);

        obj.SetActive(true);
        
        SetShowString(obj, showString);
        // The same delay is added to every UITweener on the root; for example, 0.5 added to a
        // tween delay of 0.2 gives 0.7. A zero delay leaves the tweens as they are.
        if(delay != 0)
        {
            var tweeners = obj.GetComponents<UITweener>();
            foreach(var t in tweeners)
            {
                t.delay += delay;
            }
        }
    }

    /// <summary>
    /// 暴击伤害效果
    /// 字体：  UI_HeromainShowCrit2
    /// 颜色：  暂时为默认红黄
    /// 大小：  中-大
    /// </summary>
    /// <param name="pos">预设在什么下面</param>
    /// <param name="showString">显示的文字</param>
    /// <param name="colorTop">渐变-顶部颜色</param>
    /// <param name="colorBottom">渐变-底部颜色</param>
    public static void CreatUINumberCrit(Transform pos, string showString, Color colorTop, Color colorBottom)
    {
        GameObject obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeromainShowCrit2);
        obj.AddComponent<UINumber>();
        
        SetPos(obj, pos);

        obj.SetActive(true);
        // Without a UILabel, the text and gradient are left unset, but the object is still shown.
        UILabel label = obj.GetComponent<UILabel>();
        if (label != null)
        {
            label.text = showString;
            label.gradientTop = colorTop;
            label.gradientBottom = colorBottom;
        }
    }

    /// <summary>
    /// 暴击伤害效果
    /// 字体：  UI_HeromainShowCrit2
    /// 颜色：  暂时为默认红黄
    /// 大小：  中-大
    /// </summary>
    /// <param name="pos">预设在什么下面</param>
    /// <param name="showString">显示的文字</param>
    public static void CreatUINumberCritEx(Transform pos, string showString)
    {
        // The parent goes to the pool call instead of SetPos, so local position and scale are not
        // reset here.
        GameObject obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeromainShowCrit2, pos.gameObject);
        obj.SetActive(true);
        obj.AddComponent<UINumber>();

        UILabel label = obj.GetComponent<UILabel>();
        if (label != null)
        {
            label.text = showString;
        }
    }

    /// <summary>
    /// 添加道具
    /// 字体：  GetItem
    /// 颜色：  深黄 棕色
    /// 大小：  中
    /// </summary>
    /// <param name="pos">预设在什么下面</param>
    /// <param name="showString">显示的文字</param>
    public static void CreatUINumberEx(Transform pos, string showString)
    {
        GameObject obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.GetItemSimple, pos.gameObject);
        obj.SetActive(true);
        // showString is split on semicolons. It needs at least three fields; with fewer, the
        // object is shown with none of its content set. For example, "Sword;50;x" sets the label
        // to "Sword" and the icon property to 50, and 50 also activates UI_GetGemEffPos. The third
        // field is not read.
        string[] strArr = showString.Split(';');
        if (strArr.Length >= 3)
        {
            // FindChild returns null if "uipos" or "Label_Item" is missing, and the next call on
            // it throws before the null check.
            UILabel itemLabel = obj.transform.FindChild("uipos").FindChild("Label_Item").GetComponent<UILabel>();
            if (itemLabel != null)
            {
                itemLabel.text = strArr[0];
            }
            Transform iconParent = obj.transform.FindChild("uipos").FindChild("GameObject_iconpos");
            if (iconParent != null)
            {
                GameObject iconObj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ItemIcon);
                // The icon is parented by hand and reset to unit scale and zero position, so it
                // sits exactly on the icon anchor.
                iconObj.transform.parent = iconParent;
                iconObj.transform.localScale = Vector3.one;
                iconObj.transform.localPosition = Vector3.zero;
                iconObj.SetActive(true);

                // int.Parse throws if the second field is not an integer.
                int itemPro = int.Parse(strArr[1]);
                iconObj.AddComponent<UIEquipPro>().SetItemPro(itemPro);

                if (itemPro == 50)
                {
                    Mgr.UI.Active(FrameID.UI_GetGemEffPos);
				}
            }
        }
    }

    /// <summary>
    /// 战斗界面显示技能名字区域
    /// </summary>
    public static void CreatUINumberForFight(string showString,float fTime)
    {
        GameObject obj = s_objShowSkillName;

        // Does nothing until preInstanceFightNumber has created the banner.
        if (null == obj)
        {
            return;
        }

        // The performance level is read again on every call, so the low-quality title follows the
        // current setting.
        bool _isLowPerformance = PreformanceStrategy.Instance.customPreformanceLv == ePreformanceLv.Low;

        if (null != s_scptSkillNameUI)
        {
            s_scptSkillNameUI.m_Label_ShowSkillName.text = showString;
            s_scptSkillNameUI.m_Label_ShowSkillName2.text = showString;
            s_scptSkillNameUI.m_Label_ShowSkillName_LQ.text = showString;

            if (s_scptSkillNameUI.m_TitleLowQuality.activeSelf != _isLowPerformance)
            {
                s_scptSkillNameUI.m_TitleLowQuality.SetActive(_isLowPerformance);
            }
        }

        // In low-performance mode the tweens are not replayed. Otherwise each one is reset and
        // played forward, so it restarts from the beginning even if it is still running.
        if(!_isLowPerformance && null != s_arySkillNTween)
        {
            int _length = s_arySkillNTween.Length;
            for (int _i = 0; _i < _length; ++_i)
            {
                if(null == s_arySkillNTween[_i])
                {
                    continue;
                }
                s_arySkillNTween[_i].ResetToBeginning();
                s_arySkillNTween[_i].PlayForward();
            }
        }

        if (!obj.activeSelf)
        {
            obj.SetActive(true);
        }

        CDelayDeactive compDelay = StaticMethod.AbsoluteGetComponent<CDelayDeactive>(obj);

        if (null != compDelay)
        {
            // The delay is given in milliseconds: fTime 1.5 becomes 1500.
            compDelay.reset((int)(fTime * 1000));
        }
    }

    //预缓存战斗界面的数字
    public static void preInstanceFightNumber()
    {
        // The banner is created only once. CDelayDeactive is added here so that later calls can
        // time it out.
        if (null == s_objShowSkillName)
        {
            s_objShowSkillName = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_ShowSkillName, Mgr.UI.Root.gameObject);
            s_objShowSkillName.AddComponent<CDelayDeactive>();
        }

        if (null != s_objShowSkillName)
        {
            s_scptSkillNameUI = s_objShowSkillName.GetComponent<UI_ShowSkillNameUI>();

            bool _isLowPerformance = PreformanceStrategy.Instance.customPreformanceLv == ePreformanceLv.Low;

            // This array is cached for CreatUINumberForFight. Disabling the tweens and hiding the
            // titles happens only here, so those follow the setting at the time of caching.
            s_arySkillNTween = s_scptSkillNameUI.GetComponentsInChildren<UITweener>();
            

            if (_isLowPerformance)
            {
                foreach (UITweener tween in s_arySkillNTween)
                {
                    if (tween.enabled)
                    {
                        tween.enabled = false;
                    }
                }


                s_scptSkillNameUI.m_Title1.SetActive(false);
                s_scptSkillNameUI.m_Title2.SetActive(false);
            }
            // The banner starts hidden until the first CreatUINumberForFight call.
            s_objShowSkillName.SetActive(false);
        }
    }

    public static void destroyFightNumber()
    {
        if (null != s_objShowSkillName)
        {
            Object.Destroy(s_objShowSkillName);
        }

        // With the array cleared, CreatUINumberForFight skips the tween replay loop.
        s_arySkillNTween = null;
    }

    static private void SetPos(GameObject go, Transform pos)
    {
        // Sets the parent first, then zero local position and unit scale, so the object lines up
        // with the anchor whatever its world transform.
        go.transform.parent = pos;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = new Vector3(1f, 1f, 1f);
    }

    static private void SetShowString(GameObject go, string showString)
    {
        // Throws if the object has no UILabel; the crit factories check for the label, but this
        // helper does not.
        go.GetComponent<UILabel>().text = showString;
    }

    private static GameObject s_objShowSkillName = null;

    private static UI_ShowSkillNameUI s_scptSkillNameUI = null;

    private static UITweener[] s_arySkillNTween = null;

    #region 失败警告

    /// <summary>
    /// 属性不足以装备
    /// </summary>
    /// <param name="pos">预设在什么下面</param>
    /// <param name="showString">显示的文字</param>
    public static void CreatFailureText(Transform pos, string showString)
    {
        // Unlike the other factories, this one does not call SetActive.
        var obj = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_HeromainShowTextFailure, pos.gameObject);
        obj.AddComponent<UINumber>();
        SetShowString(obj, showString);
    }

    #endregion 失败警告
    

	public void DestroyGo()
	{
		// Destroys the object rather than returning it to the pool.
		GameObject.Destroy(this.gameObject);
	}

	void Start()
	{
		// Any object given a UINumber must carry a TweenPosition. The delegate names DestroyGo as
		// a string, so renaming that method breaks the callback.
		var tween = this.GetComponent<TweenPosition>() as UITweener;
		tween.SetOnFinished (new EventDelegate (this, "DestroyGo"));
	}
}
