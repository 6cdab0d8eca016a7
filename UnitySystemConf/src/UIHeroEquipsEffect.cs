/*
 * Plays the UI effects of the hero equipment panel: floating attribute text, the one-key upgrade
 * sequence and the one-key wear. EffectEquipUp picks the star slot that upgrade particles fly to,
 * closes the hero info panel, then starts a delayed panel refresh and the floating text.
 * Effect_allEquipUp starts one coroutine per equip icon. Each one fades the icon, spawns a clear
 * effect, and spawns a trail effect that tweens to starTargetPos, so starTargetPos must already be
 * set, as EffectEquipUp does. The first icon's trail ends by calling Effect_starturn, which
 * finishes the sequence.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class UIHeroEquipsEffect : MonoBehaviour
{
    //五个光消失特效
    public GameObject m_effect_equipClearPrefab;
    //五个光点飞行轨迹特效
    public GameObject m_effect_starTarcePrefab;
    //转五角星特效
    public GameObject m_effect_starturnPrefab;

    public GameObject m_effect_equipClear;
    public GameObject m_effect_starturn;

    public Transform starTargetPos;

    public string showNumString;

    public float time1 = 0.05f;
    public float time2 = 0.05f;
    public float time3 = 2f;
    public float time4 = 1f;
    public float time5 = 0.5f;
    public float time6 = 0.5f;
    public float scaleDuration = 0.2f;

    public Vector3 picscale = new Vector3(1.5f, 1.5f, 1.5f);

    #region   给物品增加属性时的飘字
    //给物品增加属性时的飘字，飞向英雄属性区域
    public void PlayNumberEffect(Transform pos, int equipIndex)
    {
        // This overload takes an equip slot index and floats one label for each nonzero attribute
        // of that slot's equipment.
        StartCoroutine(NumberEffect(pos, equipIndex));
    }

    private IEnumerator NumberEffect(Transform pos, int equipIndex)
    {
        // The item is read from the shared UIHeroEquips instance after the scaleDuration wait, not
        // at the time of the call.
        yield return new WaitForSeconds(scaleDuration);

        CData_Item_Element[] m_heroEquips = UIHeroEquips.Instance().m_heroEquips;
        CData_Item_Element itemElement = m_heroEquips[equipIndex];
        CData_Equip_Element equipElement = CData_Equip.GetInstance().GetValue_ByEquipID(itemElement.m_ItemID);
        if (equipElement.GetError())
        {
            ILog.Warn("equip is incorrect, id: " + itemElement.m_ItemID);
            yield return null;
        }
        // Index i of m_EnumAttr is cast to emAttr, and the enum name without its EA_ prefix keys
        // the display-name lookup. For example, a value of 30 at an index named EA_X shows X's
        // looked-up name followed by "+30".
        for (int i = 0; i < equipElement.m_EnumAttr.Length; ++i)
        {
            int nValue = equipElement.m_EnumAttr[i];
            if (nValue != 0)
            {
                string szName = ((CData_Equip_Element.emAttr) i).ToString().Replace("EA_", string.Empty);
                UINumber.CreatUINumber(pos, DataHelper.GetValue_ByIndex_AttributeName(szName).m_Name + "+" + nValue, 0);
                // Only nonzero attributes produce a label, spaced 0.2 s apart.
                yield return new WaitForSeconds(0.2f);
            }
        }
    }
    #endregion

    #region   大制装备升级的飘字
    //大制装备升级的飘字，飘向师级
    public void PlayNumberEffect(Transform pos, string showString)
    {
        StartCoroutine(NumberEffect(pos, showString));
    }

    private IEnumerator NumberEffect(Transform pos, string showString)
    {
        // The whole string is kept in the public showNumString field. Each newline-separated line
        // becomes its own floating label, 0.3 s apart.
        showNumString = showString;
        string[] showNum = showNumString.Split('\n');
        for (int i = 0; i < showNum.Length; ++i)
        {
            if (showNum[i] != null)
            {
                UINumber.CreatUINumber(pos,showNum[i], 0);
                yield return new WaitForSeconds(0.3f);
            }
        }
    }
    #endregion

    //英雄装备全亮一键大制
    public void EffectEquipUp(string strText)
    {
        UIHeroEquips m_UIHeroEquips = UIHeroEquips.Instance();
        m_UIHeroEquips.m_UIInfo.m_Sprite_TopStop.enabled = true;
        UIHeroCard m_heroCard = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD);

        // The hero stage indexes m_starPos directly, and any stage at or past the end clamps to
        // the last slot. With 5 positions, stage 7 uses index 4.
        if (m_UIHeroEquips.m_heroStage < m_heroCard.m_starPos.Length)
        {
            starTargetPos = m_heroCard.m_starPos[m_UIHeroEquips.m_heroStage];
        }
        else
        {
            starTargetPos = m_heroCard.m_starPos[m_heroCard.m_starPos.Length - 1];
        }

        if (m_heroCard.m_UIHeroInfo!=null)
        {
            m_heroCard.m_UIHeroInfo.Back(gameObject);
        }

        // Both coroutines run at the same time: the card and equip panels refresh after time5
        // while the text lines float over the attribute area.
        StartCoroutine(DeferRefreshShow());
        StartCoroutine(NumberEffect(m_UIHeroEquips.m_UIInfo.m_GameObject_AttValue.transform, strText));
    }

    //全部UISprite物品大制或精工特效
    public IEnumerator Effect_allEquipUp()
    {
        UISprite[] m_equipIcons = UIHeroEquips.Instance().m_equipIcons;
        // Icons start time6 apart. The index is passed on so that only icon 0 chains the star-turn
        // effect.
        for (int i = 0; i < m_equipIcons.Length;++i)
        {
            StartCoroutine(Effect_oneEquipUp(m_equipIcons[i].gameObject, i));
            yield return new WaitForSeconds(time6);
        }
    }

    //延迟刷新显示
    private IEnumerator DeferRefreshShow()
    {
        yield return new WaitForSeconds(time5);
        int m_HeroId = UIHeroEquips.Instance().m_HeroId;
        UIHeroCard m_heroCard = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD);
        m_heroCard.Refresh_EquipUp(m_HeroId,0);
        Mgr.UI.GetPanel<UIHeroEquips>(FrameID.FRAME_HEROEQUIPS).RefreshShow();
    }

    private IEnumerator Effect_oneEquipUp(GameObject go, int index)
    {
        UIButton m_button_up = UIHeroEquips.Instance().m_UIInfo.m_Button7up.GetComponent<UIButton>();
        // The icon shrinks and fades over time5. The clear effect appears after time1 and the
        // trail after a further time2 (0.05 s each by default).
        TweenScale.Begin(go, time5, new Vector3(0, 0, 0));
        TweenAlpha.Begin(go, time5, 0);
        yield return new WaitForSeconds(time1);
        m_effect_equipClear = Instantiate(m_effect_equipClearPrefab, go.transform.position, Quaternion.identity) as GameObject;
        // Both spawned effects are drawn relative to the tween target widget of Button7up.
        ChangeRenderQueue.SetGoBeforeTarget(m_effect_equipClear, m_button_up.tweenTarget.GetComponent<UIWidget>());
        yield return new WaitForSeconds(time2);
        GameObject m_effect_starTarce = Instantiate(m_effect_starTarcePrefab, go.transform.position, Quaternion.identity) as GameObject;
        ChangeRenderQueue.SetGoBeforeTarget(m_effect_starTarce, m_button_up.tweenTarget.GetComponent<UIWidget>());
        TweenPosition m_starTarce = m_effect_starTarce.GetComponent<TweenPosition>();
        m_starTarce.duration = time3;
        m_starTarce.from = go.transform.position;
        m_starTarce.to = starTargetPos.position;

        // The trail's duration and endpoints are set first, then the tween restarts from the
        // icon's position toward the star slot over time3.
        m_starTarce.ResetToBeginning();

        if (index == 0)
        {
            // EventDelegate finds the method by its name, so renaming Effect_starturn breaks this
            // link.
            m_starTarce.onFinished.Add(new EventDelegate(this, "Effect_starturn"));
        }
    }

    public void Effect_starturn()
    {
        StartCoroutine(Effect_starturn0());
    }

    public IEnumerator Effect_starturn0()
    {
        UIHeroEquips m_UIHeroEquips = UIHeroEquips.Instance();
        UIHeroCard m_heroCard = Mgr.UI.GetPanel<UIHeroCard>(FrameID.FRAME_HEROCARD);
        int m_HeroId = m_UIHeroEquips.m_HeroId;
        int m_heroStage = m_UIHeroEquips.m_heroStage;
        // The reference widget is the star at stage-1. With 5 positions, any stage above 5 uses
        // m_starPos[4].
        if (m_heroStage > m_heroCard.m_starPos.Length)
        {
            m_heroStage = m_heroCard.m_starPos.Length;
        }

        m_effect_starturn = Instantiate(m_effect_starturnPrefab, starTargetPos.position, Quaternion.identity) as GameObject;
        // The star-turn effect is parented under this component's transform.
        m_effect_starturn.transform.parent = transform;
        ChangeRenderQueue.SetGoBeforeTarget(m_effect_starturn, m_heroCard.m_starPos[m_heroStage-1].GetComponent<UIWidget>());
            
        // After time4, the m_Sprite_TopStop sprite enabled in EffectEquipUp is hidden, the card
        // refreshes, the upgrade info panel's description floats line by line, and skills are
        // unlocked.
        yield return new WaitForSeconds(time4);
        m_UIHeroEquips.m_UIInfo.m_Sprite_TopStop.enabled = false;
        m_heroCard.Refresh_EquipUp(m_HeroId, 0);
        PlayNumberEffect(m_heroCard.m_UIInfo.m_UpstarShowTextPos.transform, Mgr.UI.GetPanel<UIHeroEquipUpInfo>(FrameID.FRAME_HEROEQUIPUPINFO).m_label_proDes.text);
        m_UIHeroEquips.UnlockSkill(m_HeroId);
    }

    #region   英雄装备的一键装备
    //英雄装备的一键装备
    public void PlayWearEquipEffect()
    {
        StartCoroutine(WearEquipEffect());
    }

    private IEnumerator WearEquipEffect()
    {
        UIHeroEquips heroEquip = Mgr.UI.GetPanel<UIHeroEquips>(FrameID.FRAME_HEROEQUIPS);
        UIHeroEquipOneKey heroEquipOneKey = Mgr.UI.GetPanel<UIHeroEquipOneKey>(FrameID.FRAME_HEROEQUIPONEKEY);
        // bWear holds the one-key panel's per-slot flags. Every true index gets its wear effect,
        // and the panel refreshes once after all of them.
        bool[] canWear = heroEquipOneKey.bWear;
        for (int i = 0; i < canWear.Length; ++i)
        {
            if (canWear[i])
            {
                heroEquip.WearEquipEffect(i);
            }
        }
        heroEquip.RefreshShow();
        // There is no wait, so all the work runs in the coroutine's first step.
        yield return null;
    }
    #endregion
}
