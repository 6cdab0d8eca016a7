/*
 * Drags a camera rig across a horizontal floor plane by touch, lets it glide after release, and
 * keeps it inside set bounds. Update stops any drag while the map frame is moving its camera,
 * college touch movement is off, or the tutorial focus is in its special state. Otherwise a press
 * starts a drag unless the UI camera's ray hits a collider, and a release turns the last step into
 * a decaying velocity. Every drag step and every glide step is followed by adjustBound, which
 * clamps X and Z.
 */
using UnityEngine;

public class SwipeGestures : MonoBehaviour
{
    /// <summary>
    /// The 3D camera is found as child "m_3D_Camera" in Start; the UI camera comes from GUIRoot and
    /// may stay null.
    /// </summary>
    private Camera m_cam = null;
    private Camera m_camUI = null;
    /// <summary>
    /// True from beginDrag until endDrag. Update clears it while blocked, and in that case endDrag
    /// does nothing, so no glide follows.
    /// </summary>
    private bool m_isMouseD = false;

    #region 战棋学院
    [System.Serializable]
    public class WarCollege
    {
        public GameObject m_WarCollegeObject;
        public float m_MoveSpeed = 10.0f;
        public float m_Speed = 10.0f;
    }

    #endregion

    /// <summary>
    /// mLeft and mRight are the lower and upper X limits and mBottom and mTop the lower and upper Z
    /// limits, as adjustBound compares them.
    /// </summary>
    [System.Serializable]
    public class mBound
    {
        public float mTop;
        public float mBottom;
        public float mLeft = 10;
        public float mRight = -10;
    }
    public mBound m_Bound = new mBound();

    /// <summary>
    /// Horizontal plane through the origin facing up; resetFloor moves it to another height.
    /// </summary>
    private Plane m_Floor = new Plane(new Vector3(0, 1, 0), Vector3.zero);
    private Vector3 m_ptBeginHit = Vector3.zero;
    private Vector3 m_SelfPosBegin = Vector3.zero;
    private Vector3 m_ptBegDeta = Vector3.zero; // 鼠标点击地面的这一点与相机朝向在同一平面和地面的交点orign, 它们之间的向量
    private Vector3 m_ptBegLookat = Vector3.zero; // 与td.forward在地面平面相交的点
    private Vector3 m_ptMouseULastSec = Vector3.zero;
    private Vector3 m_fInertiaStopTm = Vector3.zero;

    /// <summary>
    /// -1 while there is no glide; endDrag sets it to 0 and inertiaUpdate sets it back to -1 when
    /// the glide ends.
    /// </summary>
    private float m_fMouseUTm = -1;
    /// <summary>
    /// Used as a fixed velocity reduction per frame in inertiaUpdate, not scaled by frame time.
    /// </summary>
    public float m_fResistanceA = 4.2f; // 减速度
    /// <summary>
    /// Converts the last per-frame drag step into a glide velocity, for example a 0.2 step on X
    /// gives 10.
    /// </summary>
    public float m_fVtRatio = 50.0f;
    private Vector3 m_vVelocity = Vector3.zero; // 鼠标放开的时候的滑动速度
    private Vector3 m_ptMouseU = Vector3.zero;
    private Vector3 m_vVelocityRedu = Vector3.zero; // m_vVelocity的相反方向的降速向量

    private Vector2 m_PressPre = Vector2.zero;
    private Vector2 m_PressCur = Vector2.zero;
    private Vector2 m_MouseRaise = Vector2.zero;


    /// <summary>
    /// Returns Vector3.zero when Plane.Raycast reports no hit, which happens for a ray parallel to
    /// the floor or one pointing away from it.
    /// </summary>
    private Vector3 rayCastFloor(Ray ray)
    {
        float rayDistance;//射线与我们设定的放置地板的平面相交的距离，因为这是一个有限平面类，如果射线方向与平面平行就不会产生交点
        Vector3 hitpoint = Vector3.zero;
        if (m_Floor.Raycast(ray, out rayDistance))
        {
            hitpoint = ray.origin + rayDistance * ray.direction;
        }
        return hitpoint;
    }

    bool isHitUI()
    {
        // Without a UI camera nothing counts as UI. With one, any physics collider under the
        // pointer does.
        if (null == m_camUI) return false;
        Ray ray = m_camUI.ScreenPointToRay(Input.mousePosition);
        RaycastHit hit;
        if (Physics.Raycast(ray, out hit))
            return null != hit.transform;
        return false;
    }

    public void resetFloor(float camY)
    {
        // The drag math projects onto this plane, so it sits 25 units below the given height.
        m_Floor = new Plane(new Vector3(0, 1, 0), new Vector3(0, camY - 25, 0));
    }

    void Start()
    {
        // Enables dragging from the start; Update stops handling input whenever this global is
        // false.
        SystemGlobal.m_CollegeTouchMove = true;
        m_cam = transform.Find("m_3D_Camera").GetComponent<Camera>();
        var obj = GUIRoot.Instance.ui_2D_Camera;
        if (null != obj)
        {
            m_camUI = obj.GetComponent<Camera>();
        }
    }

    void Update()
    {
        // The map frame is looked up every frame; while its camera moves, dragging is cancelled.
        if (Mgr.UI.GetPanel<MapFrame>(FrameID.MAP_FRAME).m_cameraMove)
        {
            m_isMouseD = false;
            return;
        }
        if (!SystemGlobal.m_CollegeTouchMove)
        {
            m_isMouseD = false;
            return;
        }

        if (CTutorialFocus.GetInstance().specialState)
        {
            m_isMouseD = false;
            return;
        }

        // A press and a release in the same frame run beginDrag and then endDrag.
        if (Input.GetMouseButtonDown(0))
        {
            beginDrag();
        }
        if (Input.GetMouseButtonUp(0))
        {
            endDrag();
        }
        // Runs every frame, even with no touch: when no touch is moving it steps the glide
        // instead.
        updateDrag();
    }

    #region Drag

    void beginDrag()
    {
        // A press on UI leaves m_isMouseD false, so neither drag steps nor a glide follow.
        if (isHitUI()) return;
        m_isMouseD = true;
        calOrgnState();
    }

    /// <summary>
    /// Records the drag baseline. The rig position, the floor point under the cursor, and that
    /// point's offset from the floor point the camera looks at are all saved.
    /// </summary>
    void calOrgnState()
    {
        if (null == m_cam) return;
        Ray dir_ray = new Ray(base.gameObject.transform.position, m_cam.transform.forward);

        Ray cursorRay = m_cam.ScreenPointToRay(Input.mousePosition);
        Vector3 ptBeginHit = rayCastFloor(cursorRay);
        Vector3 ptBegLookat = rayCastFloor(dir_ray);

        m_SelfPosBegin = this.transform.position;
        m_ptBeginHit = ptBeginHit;
        m_ptBegDeta = ptBeginHit - ptBegLookat;
        m_ptBegLookat = ptBegLookat;
        m_PressPre = Input.mousePosition;

        // Resetting the glide here stops any glide still running when a new press begins. Setting
        // the last position to the current one makes a release with no movement give zero
        // velocity.
        m_fInertiaStopTm = Vector3.zero;
        m_fMouseUTm = -1;
        m_ptMouseULastSec = this.transform.position;
    }

    void updateDrag()
    {
        if (Input.touchCount > 0)
        {
            if (Input.GetTouch(0).phase == TouchPhase.Moved)
            {
                m_PressCur = Input.mousePosition;
                // Moves under 1 pixel on both axes are ignored without updating m_PressPre, so
                // small moves add up until one passes the threshold.
                if ((Mathf.Abs(m_PressCur.x - m_PressPre.x) < 1) && (Mathf.Abs(m_PressCur.y - m_PressPre.y) < 1))
                    return;
                if (!m_isMouseD) return; // 鼠标没有按下
                m_PressPre = m_PressCur;

                // 鼠标点击屏幕到地面的向量与相机朝向与地面在同一平面的交点
                Ray cursorRay = m_cam.ScreenPointToRay(m_PressCur);
                Vector3 ptBeginHit = rayCastFloor(cursorRay);
                // 相机方向一条向量与地面在同一平面的交点
                Ray dir_ray = new Ray(base.gameObject.transform.position, m_cam.transform.forward);
                Vector3 ptBegLookat = rayCastFloor(dir_ray);

                // The rig moves a floor point and its look-at point by the same amount, so only
                // the cursor's screen movement changes their offset. The rig is shifted by the
                // negative of that change, which keeps the grabbed floor point under the finger.
                // If the offset grows by 3 on X, the rig moves 3 the other way.
                Vector3 ptCamAtHit = ptBeginHit - m_ptBegDeta;//现在的鼠标指向
                // Only the previous step is kept, so the release velocity reflects the final step
                // alone.
                m_ptMouseULastSec = this.transform.position;
                this.transform.position = m_SelfPosBegin - 1 * (ptCamAtHit - ptBegLookat);


                // After a clamp the baseline is taken again from the clamped position, so further
                // dragging continues from the edge and an immediate release gives no glide.
                if (adjustBound())
                    calOrgnState();
                return;
            }
        }
        inertiaUpdate();
    }

    void endDrag()
    {
        if (!m_isMouseD) return;
        m_fMouseUTm = 0;
        m_isMouseD = false;

        // 惯性
        m_vVelocity = (this.transform.position - m_ptMouseULastSec) * m_fVtRatio;
        // A unit vector opposite the velocity scaled by the resistance. inertiaUpdate uses only
        // its signs, to detect that the velocity has reached or passed zero.
        m_vVelocityRedu = -m_vVelocity;
        m_vVelocityRedu.Normalize();
        m_vVelocityRedu *= m_fResistanceA;

        // Per-axis velocity divided by the resistance: for 10 on X and 4.2 that gives about 2.38.
        m_fInertiaStopTm = new Vector3(Mathf.Abs(m_vVelocity.x / m_fResistanceA),
                                        Mathf.Abs(m_vVelocity.y / m_fResistanceA),
                                        Mathf.Abs(m_vVelocity.z / m_fResistanceA));
        m_ptMouseU = this.transform.position;
    }

    void inertiaUpdate()
    {
        if (m_fMouseUTm < 0) return; // 鼠标没有放开过  
        // Position moves before the velocity is reduced. With 10 on X and resistance 4.2, the
        // frames move by 10, 5.8 and 1.6 times deltaTime. The velocity is then 0 and the glide
        // stops.
        this.transform.position += m_vVelocity * Time.deltaTime;
        adjustBound();
        // MoveTowards cuts the vector's length by m_fResistanceA per frame and does not go past
        // zero.
        m_vVelocity = Vector3.MoveTowards(m_vVelocity, Vector3.zero, m_fResistanceA);
        // Stops when both X and Z are nearly zero, or when each has a ratio of at least zero to
        // the reduction vector, meaning it no longer points along the original motion.
        if ((Mathf.Abs(m_vVelocity.x) < 0.05f && Mathf.Abs(m_vVelocity.z) < 0.05f)
                || (m_vVelocity.x / m_vVelocityRedu.x >= 0.0f && m_vVelocity.z / m_vVelocityRedu.z >= 0.0f))
        {
            m_fMouseUTm = -1; // 停止惯性运动
        }

    }

    bool adjustBound()
    {
        bool isAdjust = false;

        float posX = this.transform.position.x;
        float posZ = this.transform.position.z;
        // X and Z are clamped independently, and Y is left as is. The return value tells callers
        // whether the position was changed.
        if (posX < m_Bound.mLeft)
        {
            isAdjust = true;
            posX = m_Bound.mLeft;
        }
        else if (posX > m_Bound.mRight)
        {
            isAdjust = true;
            posX = m_Bound.mRight;
        }
        if (posZ > m_Bound.mTop)
        {
            isAdjust = true;
            posZ = m_Bound.mTop;
        }
        else if (posZ < m_Bound.mBottom)
        {
            isAdjust = true;
            posZ = m_Bound.mBottom;
        }
        if (isAdjust) this.transform.position = new Vector3(posX, this.transform.position.y, posZ);

        return isAdjust;
    }


    #endregion
}
