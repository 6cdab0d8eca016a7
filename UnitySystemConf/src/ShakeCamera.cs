/*
 * Shakes the GameObject it is attached to by running the Shake coroutine. Shake offsets the object
 * from its rest position with a sine or cosine pattern whose amplitude fades linearly to zero over
 * shakeTime seconds. Unless UICamShake is set, StartShake first checks battle and camera state
 * through BetterMain and records where the battle 3D camera should return. It then maps a shake ID
 * to a strength, rate, duration and one of five axis patterns. A running shake is stopped and the
 * object put back before a new one starts, and a non-UI shake moves the 3D camera back to the
 * recorded position when it ends.
 */
using System.Collections;
using UnityEngine;

public class ShakeCamera : MonoBehaviour
{
    [HideInInspector]
    public GameObject ShakeObj;
    [HideInInspector]
    public bool isShake = false;
    [HideInInspector]
    public int shakeID;
    [HideInInspector]
    public float shakeStrength = 0.2f;
    [HideInInspector]
    public float rate = 14.0f;
    [HideInInspector]
    public float shakeTime = 0.4f;
    /// <summary>
    /// When true, StartShake skips the battle checks and camera recording, and a finished Shake
    /// leaves the 3D camera alone.
    /// </summary>
    public bool UICamShake
    {
        set;get;
    }

    Vector3 origPosition;
    Vector3 camerOrigPos;
    /// <summary>
    /// Only ever read: Shake copies it into a local, so each shake starts its progress at this
    /// value.
    /// </summary>
    float t = 0.0f;

    BetterMain m_BattleMain;
   

    // Use this for initialization
    void Awake()
    {
        ShakeObj = gameObject;
        UICamShake = false;
    }
    void Start()
    { }

    public void StartShake(int id)
    {
        // UI camera shakes skip every battle check, and m_BattleMain keeps whatever the last
        // non-UI call stored.
        if (!UICamShake)
        {
            m_BattleMain = BetterMain.s_BattleInst;

            if (!m_BattleMain || !m_BattleMain.isGameCameraRestored())
            {
                return;
            }

            if (!m_BattleMain.canShake())
            {
                return;
            }

            // A fight camera that reports it can shake suppresses this shake.
            if (m_BattleMain.m_FightCamera != null && m_BattleMain.m_FightCamera.canShake())
            {
                return;
            }

            // Recorded only while no shake is running, so an interrupting shake keeps the camera
            // position from before the first one.
            if (CameraMotion.s_cmPos != null && !isShake)
            {
                if (!CameraMotion.s_cmPos.isRestored())
                {
                    camerOrigPos = CameraMotion.s_cmPos.org;
                }
                else
                {
                    BetterCreater bc = m_BattleMain.GetComponent<BetterCreater>();
                    camerOrigPos = bc.cm3d.transform.position;
                }
            }
        }
        shakeID = id;
        // Stopping by name works because the coroutine is always started by its string name.
        // Putting the object back and clearing isShake first makes the next Shake record the true
        // rest position instead of a displaced one.
        if (isShake)
        {
            StopCoroutine("Shake");
            ShakeObj.transform.position = origPosition;
            isShake = false;
        }     
        // IDs without a case, such as 3 or 8, only cancel the shake that was running.
        switch (shakeID)
		{
        case 1:
			SetShakeParameter (0.05f, 9f, 0.22f);
			StartCoroutine ("Shake", 1);
			break;
		case 2:
			SetShakeParameter (0.2f, 10f, 0.3f);
			StartCoroutine ("Shake", 1);
			break;
		case 5:
			SetShakeParameter (0.03f, 14f, 0.3f);
			StartCoroutine ("Shake", 2);
			break;
		case 6:
			SetShakeParameter (0.05f, 22f, 0.3f);
			StartCoroutine ("Shake", 2);
			break;
        case 7:
            SetShakeParameter(0.08f, 13f, 0.25f);
            StartCoroutine("Shake", 2);
            break;
		case 10:
			SetShakeParameter (0.1f, 12f, 0.22f);
			StartCoroutine ("Shake", 3);
			break;
		case 100:
			SetShakeParameter (0.08f, 13f, 0.25f);
			StartCoroutine ("Shake", 4);
			break;
		case 101:
			SetShakeParameter (0.08f, 20f, 0.25f);
			StartCoroutine ("Shake", 4);
			break;
        case 102:
            SetShakeParameter(0.08f, 20f, 0.25f);
            StartCoroutine("Shake", 2);
            break;
        case 103:
            SetShakeParameter(0.08f, 20f, 0.25f);
            StartCoroutine("Shake", 5);
            break;
        case 111:
            // Reuses whatever the fields hold: the defaults 0.2, 14 and 0.4, or the values from
            // the last SetShakeParameter call.
            SetShakeParameter(shakeStrength, rate, shakeTime);
            StartCoroutine("Shake", 4);
            break;
		default:
			break;
		}
    }

    public void SetShake(int id)
    {
        shakeID = id;
        if (isShake)
        {
            StopCoroutine("Shake");
            ShakeObj.transform.position = origPosition;
            isShake = false;
        }
                                // Skips all battle checks and camera recording and always runs a
                                // horizontal shake of strength 1.
                                SetShakeParameter(1f, 14f, 0.3f);
                                StartCoroutine("Shake", 2);

    }

    public void stopShake()
    {
        if (isShake)
        {
            // The object is put back at origPosition after the shake is stopped.
            StopCoroutine("Shake");
            ShakeObj.transform.position = origPosition;
            isShake = false;
        }
    }

    public void SetShakeParameter(float shakeStrength, float rate, float shakeTime)
    {
        this.shakeStrength = shakeStrength;
        this.rate = rate;
        this.shakeTime = shakeTime;
    }


    public IEnumerator Shake(int kind)
    {
        // Copied at start, so a later SetShakeParameter call does not change a shake already
        // running.
        float shakeStrength = this.shakeStrength;
        float rate = this.rate;
        float shakeTime = this.shakeTime;
        float t = this.t;

        // Drives t from 0 to 1 in shakeTime seconds. With shakeTime 0.25, t rises by 4 × deltaTime
        // each frame.
        float speed = 1.0f / shakeTime;

        if (!isShake)
        {
            origPosition = ShakeObj.transform.position;
        }       
        while (t < 1.0)
        {
            isShake = true;
            t += Time.deltaTime * speed;
            // The offset is sin(rate·t) on the chosen axes, times a strength that falls linearly
            // to 0 as t reaches 1. For ID 2 (strength 0.2, rate 10, kind 1) at t 0.5, the vertical
            // offset is sin(5) × 0.1 ≈ -0.096.
            switch (kind)
            {
                case 1:
                    ShakeObj.transform.position = origPosition + new Vector3(0, Mathf.Sin(rate * t), 0) * Mathf.Lerp(shakeStrength, 0, t);
                    break;
                case 2:
                    ShakeObj.transform.position = origPosition + new Vector3(Mathf.Sin(rate * t), 0, 0) * Mathf.Lerp(shakeStrength, 0, t);
                    break;
                case 3:
                    ShakeObj.transform.position = origPosition + new Vector3(0.0f, 0.0f, Mathf.Sin(rate * t)) * Mathf.Lerp(shakeStrength, 0, t);
                    break;
                case 4:
                    ShakeObj.transform.position =origPosition + new Vector3(Mathf.Sin(rate * t), Mathf.Cos(rate * t), 0.0f) * Mathf.Lerp(shakeStrength, 0.0f, t);
                    break;
                case 5:
                    ShakeObj.transform.position = origPosition + new Vector3(Mathf.Sin(rate * t), Mathf.Sin(rate * t), 0.0f) * Mathf.Lerp(shakeStrength, 0.0f, t);
                    break;
            }
            yield return null;
        }

        // The last frame leaves a small offset and t may overshoot 1, so the object is snapped
        // back exactly.
        ShakeObj.transform.position = origPosition;
        isShake = false;

        // Moves the battle 3D camera back to camerOrigPos, using the BetterMain stored by the last
        // non-UI StartShake.
        if (!UICamShake && CameraMotion.s_cmPos != null && CameraMotion.s_cmPos.isRestored())
        {
            BetterCreater bcb = m_BattleMain.GetComponent<BetterCreater>();
            bcb.cm3d.transform.position = camerOrigPos;
        }
    }

}
