/*
 * Drives a battle camera through three modes: an ENTER fly-in that eases from an offset start
 * toward a recorded pose, a NORMAL rest state, and a timed FIGHT orbit around a target. SetPos
 * records the reference pose (world and local position and rotation, plus a look point). Called
 * with first set, it also saves the field of view, places the camera at an offset and starts the
 * fly-in. SetFightCame enters FIGHT mode, and Update counts hostTime down, orbits, then restores
 * the saved local pose and field of view. canShake reads the canTurnCam and startMoving flags.
 */
using UnityEngine;
public class FightCamera : MonoBehaviour
{
    public Vector3 targetPos;
    public Vector3 look;
    public Quaternion targetQua;
    public float moveDamping = 0.8f;
    public float deltaX = 2.5f;
    public float deltaY = 0.5f;
    public float deltaZ = 1.2f;
    Vector3 localPos;
    Quaternion localQua;
    public bool startMoving;
    Vector3 InitTargetPos;
    
    public float speed = 0.2f;
    public float distance = 0.04f;
    public float posX = 0.1f;
    public float posY = 0.02f;

    Vector3 Cmpos;
    Vector3 shaketargetPos;

    public enum CameraType
    {
        NULL = 0,
        ENTER,
        NORMAL,
        FIGHT,
    }
    BetterMain baseBt;
    public CameraType type = CameraType.ENTER;

    public float camAngle;
    public float hostTime;
    public float cameraSpeed;
    GameObject targetObj;
    // Use this for initialization
    void Start()
    {
        baseBt = BetterMain.s_BattleInst;
    }
 
    public void SetCameraParams(Vector3 curPos)
    {
        Cmpos = curPos; 
        // The first shake target is a random offset within ±posX and ±posY around Cmpos, with z
        // unchanged; with posX 0.1, x falls between Cmpos.x-0.1 and Cmpos.x+0.1.
        shaketargetPos = Cmpos + new Vector3(Random.Range(-posX, posX), Random.Range(-posY, posY), 0.0f);  
    }

    public void SlowShakeCamera()
    {  	
        // Once the camera is within distance (0.04 by default) of the target, a new random point
        // is chosen, so the camera drifts between points near Cmpos; Cmpos stays at zero until
        // SetCameraParams sets it.
        if( Vector3.Distance(transform.localPosition, shaketargetPos) <= distance) {
        	shaketargetPos = Cmpos + new Vector3(Random.Range(-posX, posX), Random.Range(-posY, posY), 0.0f);  
        }
    	// Each frame moves deltaTime*speed of the remaining gap; at 60 fps with speed 0.2 that is
    	// about 0.0033.
    	transform.localPosition = Vector3.Lerp(transform.localPosition, shaketargetPos, Time.deltaTime* speed);
    }
    
    public void SetPos(Transform tr,bool first = false)
    {
        targetQua = tr.rotation;
        targetPos = tr.position;

        localPos = tr.localPosition;
        localQua = tr.localRotation;

        Vector3 fd = tr.forward;
        fd.Normalize();

        // The look point is 10 units ahead along the transform's forward direction.
        look = targetPos + fd * 10;


        if(first)
        {
            // tr must carry a Camera; this field of view is restored when a FIGHT ends or is
            // cancelled.
            camView = tr.GetComponent<Camera>().fieldOfView;
            // With the defaults, the fly-in starts 2.5 back on x, 0.5 up and 1.2 back on z from
            // the target.
            transform.position = new Vector3(targetPos.x - deltaX, targetPos.y + deltaY, targetPos.z - deltaZ);
            startMoving = true;
            InitTargetPos = targetPos;
        }
    }

    public void SetFightCame(GameObject target,float angle,Vector3 camPos,Quaternion camQua,float host,float height,float fov,float cameSpeed)
    {
        beInterrupt = false;
        canTurnCam = true;
        type = CameraType.FIGHT;
        targetObj = target;
        camAngle = angle;
        cameraSpeed = cameSpeed;
        hostTime = host;

        // Takes x from the target's local position and keeps the camera's z, raising y by height.
        transform.position = new Vector3(targetObj.transform.localPosition.x, transform.position.y + height, transform.position.z);
        transform.GetComponent<Camera>().fieldOfView = fov;
    }
    public float camView;
    public bool canTurnCam;
    public bool beInterrupt;
    public void SetEnable(bool on)
    {
        // While beInterrupt is true, Update neither counts hostTime down nor orbits.
        beInterrupt = on;
        canTurnCam = false;
    }

    public void CancleRotateCamera()
    {
        canTurnCam = false;
        transform.localPosition = localPos;
        transform.localRotation = localQua;
        type = CameraType.NORMAL;
        transform.GetComponent<Camera>().fieldOfView = camView;
       
    }
    // Update is called once per frame
    void Update()
    {
      if ( baseBt && baseBt.IsBattleOver) {
      	 enabled =false;
      }
        
        if (type == CameraType.FIGHT)
        {
            // hostTime is in seconds, and the orbit runs at camAngle/cameraSpeed degrees per
            // second; for example, angle 30 with speed 2 gives 15° per second.
            if (!beInterrupt && hostTime > 0)
            {
                canTurnCam = true;
                hostTime -= Time.deltaTime;
                if (targetObj != null)
                {
                    transform.RotateAround(targetObj.transform.localPosition, Vector3.up, camAngle * (Time.deltaTime / cameraSpeed));
                }
                BaseUnitAI tmpUnit = targetObj != null ? targetObj.GetComponent<BaseUnitAI>() : null;
                ObjectOption targetOption = tmpUnit != null ? tmpUnit.getOOption() : null;

                // 摄像机跟随施法者添加视角跟随
                if (targetObj != null && targetOption != null)
                {
                    transform.LookAt(targetOption.pos_Body);
                }

                // When the countdown expires, the local pose saved by SetPos and the stored field
                // of view are restored, the same as in CancleRotateCamera.
                if (hostTime <= 0)
                {
                    canTurnCam = false;
                    transform.localPosition = localPos;
                    transform.localRotation = localQua;
                    type = CameraType.NORMAL;
                    transform.GetComponent<Camera>().fieldOfView = camView;
                }
            }
        }
        else if (type == CameraType.ENTER)
        {
            if (startMoving)
            {
                transform.position = Vector3.Lerp(transform.position, InitTargetPos, moveDamping * Time.deltaTime);
                // The 0.01 snap ends the otherwise ever-shrinking lerp steps.
                if (Vector3.Distance(transform.position, InitTargetPos) <= 0.01f)
                {
                    transform.position = InitTargetPos;
                    startMoving = false;
                    type = CameraType.NORMAL;
                    // Re-records the reached pose as the reference that later FIGHT endings
                    // restore; first is false, so the fly-in is not restarted.
                    SetPos(transform);
                }
            }
        }
        else
        {
            if (null != CameraMotion.s_cmPos && !CameraMotion.s_cmPos.isRestored()
            || null != CameraMotion.s_cmTarget && !CameraMotion.s_cmTarget.isRestored()
            || null != CameraMotion.s_cmRealApply && !CameraMotion.s_cmRealApply.isRestored())
            {
            }
            else
            {
                ShakeCamera m_comShakeCamera = BetterMain.m_comShakeCamera;
                if( m_comShakeCamera && m_comShakeCamera.isShake)
                {
                }
                else
                {
                }
            }
        }
    }

    public void SetDirectDestination()
    {
        // Only acts during the fly-in: it jumps to the end pose and sets NULL, which Update
        // handles in its final branch.
        if (!startMoving)
        {
            return;
        }
        type = CameraType.NULL;
        startMoving = false;
        transform.position = InitTargetPos;
        SetPos(transform);
    }

    public bool canShake()
    {
        // Shaking is allowed while the orbit is active or the fly-in is still moving.
        if (canTurnCam)
        {
            return true;
        }
        if (startMoving)
        {
            return true;
        }
        return false;
    }
}
