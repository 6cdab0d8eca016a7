/*
 * Moves a Unity camera in one of three modes and later brings it back to where it started. Each
 * instance registers itself in a static slot by its type: 1 tracks a unit, while 2 and 3 fly to a
 * framed position. The static Update must be called each frame to advance the slots. A fly-to
 * motion runs out over TIMEGO_FADEPOS, holds, then returns over TIMEBACK_FADEPOS; a tracking
 * motion slides toward its target, holds, then moves back. The origin in org doubles as the state
 * flag, and starting a motion snaps, absorbs or yields to another mode's unfinished motion.
 */
using UnityEngine;
using Game;

public class CameraMotion
{

    /// <summary>
    /// Origin position and look point that the camera returns to; setRestored zeroes org, and
    /// isRestored reads a near-zero org as "no motion pending".
    /// </summary>
    public Vector3  	org;
    public Vector3  	orglook;
    /// <summary>
    /// Start and end of the current leg for position and look point; on the return leg the end
    /// values become org and orglook.
    /// </summary>
    public Vector3  	pos0;
    public Vector3  	look0;
    public Vector3  	pos1;
    public Vector3  	look1;
	/// <summary>
	/// Velocities in units per second, so pos0 + elapsed*vpos reaches pos1 exactly when fMovetm
	/// seconds have passed.
	/// </summary>
	public Vector3		vpos;
	public Vector3		vlook;
    /// <summary>
    /// Leg duration, time elapsed on the leg and remaining hold time, all in seconds of
    /// slow-motion-compensated time.
    /// </summary>
    public float    	fMovetm;
    public float    	fSumtm;
    public float    	fStayTm;
    /// <summary>
    /// Used only by tracking: the distance kept back from the target along the camera's forward,
    /// and the slide speed in units per second.
    /// </summary>
    public float    	fFromDis;
    public float    	fMoveV;
    public bool     	isback = false;
    public bool     	active = false;

    GameObject      	target = null;
    bool            	reachdest = false;
	/// <summary>
	/// Durations in seconds of the outbound and return legs of a fly-to motion.
	/// </summary>
	static public float	TIMEGO_FADEPOS = 0.5f;
	static public float	TIMEBACK_FADEPOS = 0.2f;
	/// <summary>
	/// Transform the camera follows during the hold, kept at the offset m_endFrom that is captured
	/// once when the outbound leg ends.
	/// </summary>
	Transform			m_follow	= null;
	/// <summary>
	/// When its x or z is non-zero, tracking aims at this point instead of the target and uses a
	/// tighter 0.05 tolerance.
	/// </summary>
	public Vector3		vHoldPos	= Vector3.zero;
	Vector3				m_endFrom	= Vector3.zero;
	public BetterMain	m_bm		= null;

    GameObject      	cam                 = null;
    int             	motiontype;

    /// <summary>
    /// One live instance per motion type; a newer instance of the same type replaces the older one,
    /// which Update then stops advancing.
    /// </summary>
    public static CameraMotion  s_cmTarget        = null;
    public static CameraMotion  s_cmPos           = null;
	public static CameraMotion  s_cmRealApply	 = null;
    FightCamera      fightCamera = null;

    /// <summary>
    /// Types 1, 2 and 3 pick the static slot; any other value registers nothing, so Update never
    /// advances that instance. cam0 must be non-null because GetComponent is called on it.
    /// </summary>
    public CameraMotion(GameObject cam0, int type)
	{
        isback = false;
        active = false;
        fStayTm = 0.0f;
        cam = null;
        motiontype = type;
        cam = cam0;

        if (fightCamera == null)
        {
            fightCamera = cam.GetComponent<FightCamera>();
        }

        setRestored();
        

        if(type == 2)
            s_cmPos = this;
        else if (type == 1)
            s_cmTarget = this;
		else if (type == 3)
			s_cmRealApply = this;
    }

    /// <summary>
    /// Builds the quaternion by hand: w is the cosine, and x, y, z are the axis scaled by the sine
    /// of half the angle, which gives a pure rotation only for a unit-length axis. Example:
    /// rotating (1,0,0) about (0,1,0) by 90 degrees gives (0,0,-1).
    /// </summary>
    public static Vector3 rotateVector3(Vector3 src, Vector3 axis, float angle, bool normalize = true)
    {
        Quaternion quat = new Quaternion();
        float radian = angle * Mathf.Deg2Rad;
        float s = Mathf.Cos(radian * 0.5f);
        float c = Mathf.Sin(radian * 0.5f);
        quat.w = s;
        quat.x = axis.x * c;
        quat.y = axis.y * c;
        quat.z = axis.z * c;

        src = quat * src;
        if(normalize)
            src.Normalize();
        return src;
    }

    void updateCamFade2Pos()
	{
        if (cam == null || !active)
            return;
		// Dividing deltaTime by a timeScale capped at 1 undoes slow motion, so at timeScale 0.25
		// and deltaTime 0.005 the motion still advances 0.02 s; a zero timeScale returns early to
		// avoid dividing by zero.
		float realtimescale = UnityEngine.Time.timeScale;
		if(realtimescale <= float.Epsilon)
			return;
		if(realtimescale > 1.0f)
			realtimescale = 1.0f;
		float delttm = Time.deltaTime/realtimescale;
        if (fSumtm >= fMovetm)
		{
			// The offset is captured only on the first finished frame, because FadetoPos resets
			// m_endFrom to zero; the camera then rides along with the followed body while the hold
			// counts down.
			if(m_endFrom == Vector3.zero && m_follow != null)
				m_endFrom = cam.transform.position - m_follow.position;
            if (fStayTm > 0.0f)
            {
                fStayTm -= delttm;
				if(m_follow != null)
				{
					cam.transform.position = m_follow.position+m_endFrom;
				}
                return;
            }

            // Turn around: the reached end becomes the new start and org/orglook become the new
            // end, with the velocities rescaled for the shorter leg. Following stops so that the
            // hold branch cannot pull the camera off the return path.
            if (!isback)
            {
				m_follow = null;
                isback = true;
                fSumtm = 0.0f;
                fMovetm = TIMEBACK_FADEPOS;
                pos0 = pos1;
                pos1 = org;
                look0 = look1;
                look1 = orglook;
                float len = Vector3.Distance(pos0, pos1);
                vpos = pos1 - pos0;
                vpos.Normalize();
                vpos *= (len / fMovetm);
                len = Vector3.Distance(look0, look1);
                vlook = look1 - look0;
                vlook.Normalize();
                vlook *= (len / fMovetm);
                return;
            }

			// Return leg done; pos1 now equals org, so the camera lands on its origin before the
			// motion is cleared.
			m_follow = null;
            cam.transform.position = pos1;
            setRestored();

            return;
        }

        float sum = fSumtm;
        sum += delttm;
        bool end = false;
        if (sum > fMovetm)
        {
            sum = fMovetm;
            delttm = fMovetm - fSumtm;
            end = true;
        }

        GameObject gc = cam;
        if (end)
        {
            gc.transform.position = pos1;
            gc.transform.LookAt(look1);
            // Pushing fSumtm just past fMovetm makes the next frame take the finished branch
            // above.
            fSumtm = fMovetm + 0.005f;
        }
        else
        {
            // Linear interpolation; for example, a 5-unit leg over 0.5 s gives a speed of 10, so
            // at sum 0.25 the camera is 2.5 units along.
            gc.transform.position = pos0 + sum*vpos;
            Vector3 v = look0 + sum*vlook;
            gc.transform.LookAt(v);
            fSumtm = sum;
        }

    }

    /// <summary>
    /// Sets up a leg from the current camera pose to a point distance0 from obj's body, rotated
    /// degree0 around obj's up and raised by hei0, then holds for holdtm seconds before returning.
    /// Returns false only when no camera is set.
    /// </summary>
    public bool FadetoPos(GameObject obj, float holdtm, Vector3 forward, float degree0 = 30, float distance0 = 2.3f, float hei0 = 0.0f, bool follow = true)
    {
        m_follow = null;
        m_endFrom = Vector3.zero;
        if (cam == null)
            return false;

		// An unfinished mode-3 motion is snapped to its destination before any other motion
		// starts.
		if(this != s_cmRealApply && s_cmRealApply != null && !s_cmRealApply.isRestored())
		{
			s_cmRealApply.direct2Dst();
		}

        GameObject gc = cam;
        pos0 = gc.transform.position;
        Vector3 vdir = gc.transform.forward;
        vdir.Normalize();
        // The current look point is taken as 10 units ahead so that it can be interpolated toward
        // look1.
        look0 = pos0 + vdir*10.0f;

        Vector3 forwardunit = obj.transform.forward;
        if (forward.x != 0 || forward.y != 0 || forward.z != 0)
        {
            forwardunit = forward;
        }
        Vector3 verticle = obj.transform.up;
		
		// Mode 3 ignores the unit's facing and always starts from world -x with world up.
		if(motiontype == 3)
		{
			forwardunit.x = -1;
			forwardunit.y = 0;
			forwardunit.z = 0;
			verticle.x = 0;
			verticle.y = 1;
			verticle.z = 0;
		}
        // Example: forward (0,0,1), up (0,1,0) and 30 degrees give (0.5,0,0.866), so at distance
        // 2.3 the camera ends about 1.15 to the side of the body and 1.99 ahead of it.
        vdir = rotateVector3(forwardunit, verticle, degree0);
        // obj must carry BaseUnitAI; without an option object the camera aims at obj's own
        // position and nothing is followed.
        BaseUnitAI script = obj.GetComponent<BaseUnitAI>();
        ObjectOption opt = script.getOOption();
        Vector3 dstlook = obj.transform.position;
        if(opt != null)
		{
            dstlook = opt.pos_Body.transform.position;
            if (follow)
			    m_follow = opt.pos_Body;
		}

        pos1 = dstlook + vdir*distance0;
        pos1 += new Vector3(0, hei0, 0);
        look1 = dstlook;

        fMovetm = TIMEGO_FADEPOS;
        float len = Vector3.Distance(pos0, pos1);
        vpos = pos1 - pos0;
        vpos.Normalize();
        vpos *= (len/fMovetm);     //to get fMovetm's position vector each sec, then each tick(0.02s) position offset is this.
        len = Vector3.Distance(look0, look1);
        vlook = look1 - look0;
        vlook.Normalize();
        vlook *= (len / fMovetm);  //To get fMovetm's look vector each sec, then each tick(0.02s) offset is this vector.

        fSumtm = 0.0f;
        fStayTm = holdtm;
        isback = false;

        // An unfinished tracking motion hands over its origin and is cleared without moving the
        // camera, so this motion returns to where tracking began. Otherwise a turnable fight
        // camera supplies the origin and is enabled. As a last resort the current pose is used,
        // but only when nothing is pending, so a chained call keeps the first origin.
        if (s_cmTarget != null && !s_cmTarget.isRestored())
        {
            org = s_cmTarget.org;
            orglook = s_cmTarget.orglook;
            s_cmTarget.setRestored();

        } else if (fightCamera.canTurnCam)
        {
            org = fightCamera.targetPos;
            orglook = fightCamera.look;

            if (fightCamera.camView > 0)
                cam.GetComponent<Camera>().fieldOfView = fightCamera.camView;

            fightCamera.SetEnable(true);

        } else
        {
            if (isRestored())
            {
                org = pos0;
                orglook = look0;
            }
        }
        active = true;

        return true;
    }

    /// <summary>
    /// Slides the camera, without rotating it, toward a point fFromDis behind the target along the
    /// camera's forward, holds for fStayTm once there, then moves back to org.
    /// </summary>
    void updateCamFadeTarget()
    {
        if (cam == null || !active)
            return;

        if (target != null)
        {
            GameObject gc = cam;
            // get obejcties position and check if the current position is far from it.

            BaseUnitAI script = target.GetComponent<BaseUnitAI>();
            ObjectOption opt = script.getOOption();
            Vector3 vend = target.transform.position;
            Vector3 vforward = target.transform.forward;
			vend.y+=0.2f;
            if (opt != null)
            {
                // The body marker replaces the raised root position only when it lies more than 1
                // unit away in x or more than 0.4 in y.
                if(Mathf.Abs(opt.pos_Body.transform.position.x - vend.x) > 1.0f || Mathf.Abs(opt.pos_Body.transform.position.y - vend.y) > 0.4f)
                    vend =opt.pos_Body.transform.position;
            }
            float minDis = 0.2f;

            if(Mathf.Abs(vHoldPos.x)>float.Epsilon || Mathf.Abs(vHoldPos.z)>float.Epsilon)
            {
                minDis = 0.05f;
                vend = vHoldPos;
            }

            // if position is at right pos, go left
            if (vforward.x > 0.0f)
            {
                vend.x += 0.05f;        // try to make character at the center.
            }
            else
            {
                // if position is at left pos, go right
                vend.x -= 0.05f;
            }

            Vector3 v = gc.transform.forward;
            v.Normalize();
            vend -= v*fFromDis;

            Vector3 curpos = gc.transform.position;
            float dis = Vector3.Distance(vend, curpos);
            // Moves at fMoveV units per compensated second, so fMoveV 15 over a 0.02 s step moves
            // 0.3 units; a step longer than the remaining distance lands exactly and marks
            // arrival.
            if (dis > minDis)
            {
                Vector3 vdir = vend - curpos;
                vdir.Normalize();   // & scale should rely on the distance
                float realtimescale = UnityEngine.Time.timeScale;
                if(realtimescale > 1.0f )
                    realtimescale = 1.0f;
                float scale = Time.deltaTime/realtimescale * fMoveV;
                if (scale >= dis)
                {
                    scale = dis;
                    reachdest = true;       // no more movement, reach destination.
                }
                curpos += vdir*scale;
                gc.transform.position = curpos;
            }
            else if (!reachdest)
            {
                reachdest = true;
            }

            // wait for some sec
            if (reachdest && fStayTm > 0.0f)
            {
                // this is used to hold the camera on the target.
                float realtimescale = UnityEngine.Time.timeScale;
                if(realtimescale > 1.0f)
                    realtimescale = 1.0f;
                // The hold only counts down after arrival, and a hold of zero or less never clears
                // the target, so tracking then continues until it is cancelled.
                fStayTm -= Time.deltaTime/realtimescale;
                if (fStayTm <= 0.0f)
                {
                    target = null;      // cancel target sec is over.
                }
            }

        }
        else if (!isRestored())       // no target. restore back to orignal position.
        {
            GameObject gc = cam;
            // Within 0.1 units the camera snaps to org and the motion clears; otherwise it moves
            // at 15 units per compensated second.
            if (Vector3.Distance(org, gc.transform.position) < 0.1)
            {
                gc.transform.position = org;
                setRestored();
            }
            else
            {
                float realtimescale = UnityEngine.Time.timeScale ;
                if(realtimescale > 1.0f)
                    realtimescale = 1.0f;
                gc.transform.position = Vector3.MoveTowards(gc.transform.position, org, Time.deltaTime/realtimescale * 15.0f);
            }
        }

    }

    // hold tm0 / sec to see the object focus.
    public bool FadetoTarget(GameObject obj, float holdtm0, float fromdis = 4.5f, float movev = 15.0f)
    {
        // Returns false while a mode-2 motion is unfinished, even if cam is null; an unfinished
        // mode-3 motion is instead snapped to its end.
        if ((s_cmPos != null && !s_cmPos.isRestored()) )
            return false;

		if(s_cmRealApply != null && !s_cmRealApply.isRestored())
		{
			s_cmRealApply.direct2Dst();
		}
        if (cam == null)
            return false;

        GameObject gc = cam;
        target = obj;
        fStayTm = holdtm0;
        fFromDis = fromdis;
        fMoveV = movev;
        reachdest = false;
        active = true;
        // The origin is recorded only from an idle state, so retargeting mid-motion still returns
        // to the first position.
        if (isRestored())
        {
            org = gc.transform.position;
            Vector3 vdir = gc.transform.forward;
            vdir.Normalize();
            orglook = org + vdir*10.0f;     // if nothing , go to far away.
        }

        return true;
    }

    public bool isRestored()
    {
        // Components are compared without taking their absolute value, so an origin whose
        // coordinates are all below 0.05, negatives included, also reads as restored.
        return (org.x < 0.05f && org.y < 0.05f && org.z < 0.05f);
    }

    void setRestored()
    {
        // Zeroing org is what marks the instance idle; the camera itself is not moved.
        org.x = org.y = org.z = 0;
        target = null;
        active = false;
    }

    public void cancelMotion()
    {
        // Snaps back to the origin at once; only modes 2 and 3 restore the look direction, because
        // tracking never rotates the camera.
        if (isRestored() || !active)
            return;

        if (cam == null)
            return;

        cam.transform.position = org;
        if(motiontype == 2 || motiontype == 3)
            cam.transform.LookAt(orglook);


        active = false;
        setRestored();
    }

    /// <summary>
    /// Does nothing while timeScale is zero; otherwise advances each occupied slot whose instance
    /// has the matching type.
    /// </summary>
    public static void Update()
    {
        if(UnityEngine.Time.timeScale <= float.Epsilon)
			return;
        if (s_cmTarget != null && s_cmTarget.motiontype == 1)
        {
            s_cmTarget.updateCamFadeTarget();
        }

        if (s_cmPos != null && s_cmPos.motiontype == 2 )
        {
            s_cmPos.updateCamFade2Pos();
        }

		if( s_cmRealApply != null && s_cmRealApply.motiontype == 3 )
		{
			s_cmRealApply.updateCamFade2Pos();
		}
    }

	/// <summary>
	/// Jumps to the current leg's end instead of animating there and clears the motion: on the
	/// outbound leg the camera stays at the framed position, and on the return leg pos1 is the
	/// origin.
	/// </summary>
	public void direct2Dst()
	{
		if(!active)
			return;

        if (isRestored())
            return;
		if(cam == null)
			return;
		cam.transform.position = pos1;
        if (motiontype == 2 || motiontype == 3)
            cam.transform.LookAt(look1);
		active = false;
		setRestored();
	}
}
