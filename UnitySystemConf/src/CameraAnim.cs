/*
 * Lets the player turn the main camera by dragging over the UI root, and eases the camera back to
 * this object's pose on release. Update does nothing until Active is called, and it also stops
 * while ChatAct's icon is being dragged. On press it sets pitch and yaw bounds around this
 * object's angles. While the button is held, PosUpdate rotates the camera by the mouse movement
 * since the last frame. On release the camera lerps toward this transform. The static
 * m_IsFirstEnterCity makes every InitCamera after the first in the process snap the camera to a
 * fixed pose, where it stays until the player first drags.
 */
using UnityEngine;

public class CameraAnim : MonoBehaviour
{

    public float damping = 4.0f;
    public float sensivityX = 1.1f;               //X轴方向灵敏度
    public float sensivityY = 1.1f;				//Y轴方向灵敏度

    private float eulerAnglesRange = 360f;

    float rotX;
    float rotY;
    public float minCamX = -10f;                       //相机X轴方向最小角度
    public float maxCamX = 10f;                        //相机X轴方向最大角度
    public float minCamY = -13f;                       //相机Y轴方向最小角度
    public float maxCamY = 13f;                        //相机Y轴方向最大角度

    bool touchBegin;
    Vector3 posBegin;

    public Transform cameraTran;
    bool m_IsFirstEnterCityEnd;


    //相机初始位置及角度
    Vector3 cameraTargetPos = new Vector3(2.3f, 5.4f, 4f);

    Quaternion cameraTargetQua;

    private bool bActive = false;

    private bool bTouching = false;

    /// <summary>
    /// Static, so it outlives each instance; it is false only during the first InitCamera ever run.
    /// </summary>
    static bool m_IsFirstEnterCity = false;

    void Start()
    {
        GameAllEx.Instance.cameraAnima = this;

        bActive = false;

        InitCamera();
    }

    //初始化相机摄像机
    void InitCamera()
    {
        GameObject mainCameraObj = GameObject.FindGameObjectWithTag("MainCamera");
        if (mainCameraObj == null)
        {
            return;
        }

        cameraTran = mainCameraObj.transform;
        cameraTargetQua = Quaternion.Euler(-0.47f, 1.5f, 0f);

        // On later entries the camera is placed at the fixed start pose, and m_IsFirstEnterCityEnd
        // blocks the release easing until a drag sets bTouching.
        if (m_IsFirstEnterCity == true)
        {
            cameraTran.position = cameraTargetPos;
            cameraTran.rotation = cameraTargetQua;

            m_IsFirstEnterCityEnd = true;
        }
        m_IsFirstEnterCity = true;
    }

    public void Active()
    {
        bActive = true;
    }

    void Update()
    {
        if (!bActive)
        {
            return;
        }
        ChatAct frame = Mgr.UI.GetPanel<ChatAct>(FrameID.FRAME_CHATACT);
        if (frame.m_bIsDrag)
        {
            return;
        }

        if (cameraTran == null)
        {
            InitCamera();

            if (cameraTran == null)
            {
                return;
            }
        }

        if (Input.GetMouseButton(0))
        {
            if (UICamera.hoveredObject == null)
            {
                return;
            }

            // Only presses over the object named "uiRoot" rotate the camera, so touches on other
            // widgets leave it alone.
            if (UICamera.hoveredObject.name != "uiRoot")
            {
                return;
            }

            if (!touchBegin)
            {
                bTouching = true;
                touchBegin = true;

                minEulerAnglesX = transform.eulerAngles.x + minCamX;
                maxEulerAnglesX = transform.eulerAngles.x + maxCamX;

                minEulerAnglesY = transform.eulerAngles.y + minCamY;
                maxEulerAnglesY = transform.eulerAngles.y + maxCamY;

                // Euler angles read back in the 0..360 range, so they are shifted by 360 into the
                // clamp range; e.g. with this object at x 5 the range is -5..15, and a camera x of
                // 358 becomes -2.
                rotX = cameraTran.eulerAngles.x;

                if (rotX < minEulerAnglesX)
                {
                    rotX = rotX + eulerAnglesRange;
                }
                else if (rotX > maxEulerAnglesX)
                {
                    rotX = rotX - eulerAnglesRange;
                }

                rotY = cameraTran.eulerAngles.y;

                if (rotY < minEulerAnglesY)
                {
                    rotY = rotY + eulerAnglesRange;
                }
                else if (rotY > maxEulerAnglesY)
                {
                    rotY = rotY - eulerAnglesRange;
                }

                posBegin = Input.mousePosition;
            }
            else
            {
                float posDeltaX = Input.mousePosition.x - posBegin.x;
                float posDeltaY = Input.mousePosition.y - posBegin.y;

                if (posDeltaX != 0.0f || posDeltaY != 0.0f)
                {
                    PosUpdate(posDeltaX, posDeltaY);
                    // Moving the start point to the current mouse position makes each delta cover
                    // only the last frame.
                    posBegin = Input.mousePosition;
                }
            }
        }
        else
        {
            if (touchBegin)
            {
                touchBegin = false;
            }

            if (bTouching == false)
            {
                if(m_IsFirstEnterCityEnd == true)
                {
                    return;
                }
            }

            if (cameraTran.position != transform.position)
            {
                // Moving a damping*deltaTime share of the remaining gap each frame gives an
                // ease-out; at damping 4 and 60 fps that is about 6.7% per frame.
                cameraTran.position = Vector3.Lerp(cameraTran.position, transform.position, damping * Time.deltaTime);
            }

            if (cameraTran.rotation != transform.rotation)
            {
                cameraTran.rotation = Quaternion.Lerp(cameraTran.rotation, transform.rotation, damping * Time.deltaTime);
            }

            // Unity's == on Vector3 and Quaternion allows a tiny tolerance, so the easing does
            // count as arrived. Since bTouching is never cleared afterwards, the easing runs on
            // every later release.
            if (cameraTran.position == transform.position && cameraTran.rotation == transform.rotation)
            {
                bTouching = true;

                m_IsFirstEnterCityEnd = true;
                cameraTargetPos = transform.position;
                cameraTargetQua = Quaternion.Euler(transform.localEulerAngles);
            }
        }
    }

    //位置刷新
    void PosUpdate(float posDeltaX, float posDeltaY)
    {
        // Vertical drag changes pitch and horizontal drag changes yaw; e.g. a 100-pixel horizontal
        // move at sensitivity 1.1 and deltaTime 0.02 adds 2.2 degrees.
        rotX -= posDeltaY * sensivityX * Time.deltaTime;
        rotY += posDeltaX * sensivityY * Time.deltaTime;
        rotX = ClampAngle(rotX, minEulerAnglesX, maxEulerAnglesX);
        rotY = ClampAngle(rotY, minEulerAnglesY, maxEulerAnglesY);

        cameraTran.rotation = Quaternion.Euler(rotX, rotY, 0);
    }

    //限定角度旋转
    float ClampAngle(float angle, float min, float max)
    {
        return Mathf.Clamp(angle, min, max);
    }

    public float minEulerAnglesX;
    public float minEulerAnglesY;

    public float maxEulerAnglesX = 360;
    public float maxEulerAnglesY = 360;
}
