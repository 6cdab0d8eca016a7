/*
 * Keeps a UI panel pinned just below a world-space point. Active takes that point as its argument,
 * stores it, and converts it to a position on the UI camera by way of the main camera's screen
 * coordinates. It then restarts every tween under the panel. Update repeats the same conversion
 * each frame, so the panel follows the main camera as it moves.
 */
using UnityEngine;
using Game;

class CBatiActiveText : UIBasePanel
{
    private Camera m_uiCamera = null;
    private Vector3 m_orgPos;

    public CBatiActiveText(FrameID id, Enum_PrefabName resName, eUIPrioType impower = eUIPrioType.Prio_Default) :
        base(id, resName, impower)
    {
        
    }
    public override void Active(object arg)
    {
        base.Active(arg);

        // The argument must be a boxed Vector3, or this cast throws.
        Vector3 orgPos = (Vector3)arg;
        m_orgPos = orgPos;
        // The half-unit downward offset places the text below the point, and updatePos uses the
        // same offset so both placements match.
        Vector3 showPos = Camera.main.WorldToScreenPoint(orgPos + new Vector3(0, -0.5f, 0));
        if (!m_uiCamera)
        {
            m_uiCamera = StaticMethod.GetUICamera();
        }
        Vector3 pos = m_uiCamera.ScreenToWorldPoint(showPos);

        frameObj.transform.position = pos;

        playTween();
    }

    protected override void ActiveComplete()
    {
        base.ActiveComplete();
    }

    void updatePos()
    {
        // Skips repositioning until Active has fetched the UI camera, or while there is no main
        // camera.
        if (null != m_uiCamera && Camera.main != null)
        {
            Vector3 showPos = Camera.main.WorldToScreenPoint(m_orgPos + new Vector3(0, -0.5f, 0));
            Vector3 pos = m_uiCamera.ScreenToWorldPoint(showPos);
            frameObj.transform.position = pos;
        }
    }

    public override void Update()
    {
        updatePos();
    }

    private void playTween()
    {
        if (null == FrameObj)
        {
            return;
        }
        UITweener[] uitTweens = FrameObj.GetComponentsInChildren<UITweener>();
        foreach (UITweener uit in uitTweens)
        {
            uit.ResetToBeginning();
            uit.PlayForward();
        }
    }
}
