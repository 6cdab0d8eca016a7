/*
 * Animates one pooled floating combat-text label. ReStart sets the text and start point, then each
 * FixedUpdate eases the object upward and grows it towards 1.4 scale. Once it nears the target
 * height, it holds for a few steps, fades out and hands itself back to FightEffectText.
 */
using UnityEngine;

public class UIFightEffectTextLogic : MonoBehaviour
{
    private UI_FightEffectTextUI m_UIInfo;

    /// <summary>
    /// 战斗文本
    /// </summary>
    private UILabel m_ShowLabel = null;
    /// <summary>
    /// 文本出生初始位置
    /// </summary>
    private Vector3 m_orgPos;
    /// <summary>
    /// 文本达到目标位置
    /// </summary>
    private Vector3 m_TargetPos;
    /// <summary>
    /// 文本目标缩放值
    /// </summary>
    private Vector3 m_targetScale = Vector3.one * 1.4f;
    /// <summary>
    /// 是否处于移动状态
    /// </summary>
    private bool bMoving;
    /// <summary>
    /// 当前位置
    /// </summary>
    private Vector3 m_curPos;
    /// <summary>
    /// 当前缩放值
    /// </summary>
    private Vector3 m_curScale;
    /// <summary>
    /// 文本向上移动距离---单位：模型单位值
    /// </summary>
    private float m_upOffect = 0.46f;
    /// <summary>
    /// 达到最大值延迟
    /// </summary>
    private int m_delayLeft = 0;
    /// <summary>
    /// 初始透明
    /// </summary>
    private float m_curAlpha = 0f;
    /// <summary>
    /// 平滑值
    /// </summary>
    private float m_smooth = 0.1f;
    /// <summary>
    /// 设定文本消失的延迟
    /// </summary>
    private int m_disDelay = 10;
    /// <summary>
    /// 文本消失速度控制
    /// </summary>
    private float m_disSpeed = 0.05f;
    /// <summary>
    /// 文本放大倍数控制
    /// </summary>
    private float m_magnify = 0.2f;


    #region public function

    public void ReStart(string showText, bool bPlayer, Vector3 org)
    {
        ShowText(showText, bPlayer);
        SetPos(org);
    }

    /// <summary>
    /// Only one of the player and enemy labels carries text, and the background sprite takes the
    /// chosen label's width.
    /// </summary>
    public void ShowText(string showText, bool bPlayer)
    {
        if (!m_UIInfo)
        {
            m_UIInfo = GetComponent<UI_FightEffectTextUI>();
        }

        if (bPlayer)
        {
            m_ShowLabel = m_UIInfo.m_Label_EffectTextPlayer;
            m_UIInfo.m_Label_EffectTextEnemy.text = string.Empty;
        }
        else
        {
            m_UIInfo.m_Label_EffectTextPlayer.text = string.Empty;
            m_ShowLabel = m_UIInfo.m_Label_EffectTextEnemy;
        }

        m_ShowLabel.text = showText;
        m_UIInfo.m_Sprite_textbg.width = m_ShowLabel.width;
    }

    public void SetPos(Vector3 org)
    {
        m_orgPos = org;
        // The target is 0.46 units straight above the start point.
        m_TargetPos = org + new Vector3(0, m_upOffect, 0);

        StartMove();
    }

    #endregion

    #region private function

    private void StartMove()
    {
        bMoving = true;
        MoveInit();
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Resets position, scale 1, full alpha and the 10-step hold, so a recycled instance starts
    /// fresh.
    /// </summary>
    private void MoveInit()
    {
        //set attribute to init
        transform.position = m_orgPos;
        transform.localScale = Vector3.one;
        m_delayLeft = m_disDelay;
        m_curAlpha = 1;
        SetCurAlpha(m_curAlpha);
    }

    /// <summary>
    /// bMoving is cleared first, so FixedUpdate stops moving the object once it is back in the
    /// pool.
    /// </summary>
    private void EndMove()
    {
        bMoving = false;
        FightEffectText.Instance().Recycle(this);
        gameObject.SetActive(false);
    }

    private void StartDissolve()
    {
        if (m_delayLeft > 0)
        {
            m_delayLeft--;
            return;
        }

        Dissolve();
    }

    private void SetCurAlpha(float alpha)
    {
        m_UIInfo.m_Sprite_textbg.alpha = alpha;
        m_UIInfo.m_Label_EffectTextEnemy.alpha = alpha;
        m_UIInfo.m_Label_EffectTextPlayer.alpha = alpha;
    }

    private void Dissolve()
    {
        if (m_curAlpha > 0f)
        {
            m_curAlpha -= m_disSpeed;
            SetCurAlpha(m_curAlpha);
        }
        else
        {
            EndMove();
        }
    }

    private void Initialization()
    {
        m_UIInfo = GetComponent<UI_FightEffectTextUI>();
    }
    #endregion
    void Awake()
    {
        Initialization();
    }

    void OnEnable()
    {

    }

    void OnDisable()
    {

    }


    void Start()
    {

    }

    void FixedUpdate()
    {
        if (bMoving)
        {
            // m_curPos and m_curScale hold SmoothDamp velocities, not positions; position settles
            // in about 0.1 s and scale in about 0.2 s.
            transform.position = Vector3.SmoothDamp(transform.position, m_TargetPos, ref m_curPos, m_smooth);
            transform.localScale = Vector3.SmoothDamp(transform.localScale, m_targetScale, ref m_curScale, m_magnify);
            // Within 0.01 of the target height, each step first spends one of the 10 hold steps
            // and then lowers alpha by 0.05, so the fade lasts about 20 fixed steps before
            // EndMove.
            if (transform.position.y > m_TargetPos.y - 0.01f)
            {
                StartDissolve();
            }
        }
    }

}
