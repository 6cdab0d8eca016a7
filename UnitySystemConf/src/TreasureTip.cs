/*
 * Shows a short-lived tip with a treasure chip's attribute gain at a world position. Active takes
 * a TreasureTipData, RefreshView moves the frame there and fills the text through TreasureData,
 * and Update hides the frame after three seconds. TreasureTipData carries the position, treasure
 * id and chip as read-only values.
 */
using UnityEngine;

class TreasureTip : UIBasePanel
{
    private TreasureTipData m_treasureTipData;

    private float m_showTm;

    private float m_curShowTm;

    private UI_TreasureTipUI m_uiTreasureTip;


    public TreasureTip(FrameID id, Enum_PrefabName _resName, eUIPrioType _impower = eUIPrioType.Prio_Default)
        : base(id, _resName, _impower)
    {
        // Seconds the tip stays visible.
        m_showTm = 3;
    }

    public override void Active(object arg)
    {
        m_treasureTipData = (TreasureTipData)arg;
        base.Active(arg);
    }

    protected override void InitView()
    {
        base.InitView();
        m_uiTreasureTip = FrameObj.GetComponent<UI_TreasureTipUI>();
    }

    public override void RefreshView()
    {
        if (null == m_uiTreasureTip)
        {
            return;
        }

        base.RefreshView();

        // Converts the world position into GUIRoot's local space so the frame lands on it.
        Vector3 localPos = GUIRoot.Instance.gameObject.transform.InverseTransformPoint(m_treasureTipData.DstPos);

        FrameObj.transform.localPosition = localPos;

        m_uiTreasureTip.m_Label_TreasureAddDec.text = GetTreasurePromote();
        // Restarts the three-second timer on each refresh.
        m_curShowTm = 0;
    }

    public string GetTreasurePromote()
    {
        string text = string.Empty;
        text = TreasureData.GetInstance().GetPromoteByTreasureIDAndChip(m_treasureTipData.TreaureID, m_treasureTipData.Chip);     
        return text;
    }




    public override void DeActive()
    {
        base.DeActive();
    }

    public override void Update()
    {
        base.Update();

        // The timer keeps growing after the frame is hidden and is reset only by RefreshView;
        // hiding uses SetActive(false), not DeActive.
        if (m_curShowTm >= 0)
        {
            m_curShowTm += Time.deltaTime;

            if (m_curShowTm > m_showTm)
            {
                FrameObj.SetActive(false);
            }
        }
    }
}

public class TreasureTipData
{
    private Vector3 m_dstPos;
    private int m_treasureID;
    private int m_chip;

    public TreasureTipData(Vector3 dstPos, int treasureID, int chip)
    {
        m_dstPos = dstPos;
        m_treasureID = treasureID;
        m_chip = chip;
    }

    public Vector3 DstPos
    {
        get { return m_dstPos; }
    }

    public int TreaureID
    {
        get { return m_treasureID; }
    }

    public int Chip
    {
        get { return m_chip; }
    }
}
