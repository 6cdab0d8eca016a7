/*
 * Stretches an instantiated beam prefab between two endpoints, each of which is either a fixed
 * point or a moving GameObject. A NewCombEffect overload instantiates the prefab, attaches this
 * component and fits the beam once. FixedUpdate then counts down an optional delay and refits the
 * line each step so that it follows any object endpoint. Fitting places the beam at the midpoint,
 * aims its local x axis along the line and scales x by distance over the prefab width measured in
 * calCellSize.
 */
using UnityEngine;

public class CombEffect : MonoBehaviour {

	enum CombType
	{
		/// <summary>
		/// P2P never changes after creation, so FixedUpdate only lays it once when a delay ends.
		/// </summary>
		P2P = 0,	//position 2 position
		O2P		,	//object 2 position
		O2O		,	//object 2 object
        P2O
	};

	/// <summary>
	/// m_go0 or m_v0 is the start and m_go1 or m_v1 the end; which of each pair is read depends on
	/// m_comType.
	/// </summary>
	CombType	m_comType;
	Vector2		m_cellSize;
	GameObject 	m_go0;
	GameObject 	m_go1;
	Vector3		m_v0;
	Vector3		m_v1;
	float		m_fDelayTm;

    public CombEffect()
    {
        m_fDelayTm = 0;
    }

	/// <summary>
	/// Example: a cell width of 2 and endpoints 6 apart give an x scale of 3, centred 3 units from
	/// src; the y and z scales are kept.
	/// </summary>
	void checkLine(Vector3 src, Vector3 dst)
	{
		Vector3 vdir = dst - src;
		float dis = Vector3.Distance(src, dst);
		vdir = Vector3.Normalize(vdir);

		Quaternion cp = Quaternion.identity;

		// When the direction is almost vertical, the rotation stays identity and
		// the beam keeps its prefab orientation.
		float hlen = Mathf.Sqrt(vdir.x*vdir.x + vdir.z*vdir.z);
		if(hlen > 0.005f)
		{
			// Yaw comes from the x/z ratio and roll from the y to horizontal length ratio. Sign fixes
			// put the beam on the correct side for negative x or z.
			float yangle = Mathf.Atan(Mathf.Abs(vdir.y)/hlen);
			yangle *= Mathf.Rad2Deg;
			if(vdir.y < 0)
				yangle = -yangle;
			
			// Example: direction (0,0,1) gives atan of infinity, which is 90, negated to -90
			// because z > 0, and Euler(0,-90,0) turns local +x onto +z; direction (-1,0,0) gives 0
			// + 180, which flips it onto -x.
			float zangle = Mathf.Atan(Mathf.Abs(vdir.z)/Mathf.Abs(vdir.x));
			zangle *= Mathf.Rad2Deg;
			if(vdir.x < 0)
			{
				if(vdir.z < 0)
					zangle = -zangle;
				
				zangle += 180;
			}
			else
			{
				if(vdir.z > 0)
					zangle= -zangle;
			}
			// Unity applies the z rotation before the y rotation, so the beam is first tilted up
			// or down and then turned about the vertical.
			cp = Quaternion.Euler(new Vector3(0, zangle, yangle));
		}

		transform.position = src + vdir*(dis*0.5f);
		transform.rotation = cp;
		transform.localScale = new Vector3(dis/m_cellSize.x, transform.localScale.y, transform.localScale.z);	//scale...
	}

	/// <summary>
	/// Returns false only when prof1 is null or instantiation fails. A lifetime above 0.1 is
	/// written to the PartoceSystemManager, so the prefab must then carry one.
	/// </summary>
	static public bool NewCombEffect(GameObject prof0, GameObject prof1, GameObject prof2, 
									Vector3 src, Vector3 dst, float delay, float lifetime=0)
	{
		if(prof1 == null)
            return false;

		Vector2 sz = calCellSize(prof1);

        GameObject go = (GameObject) MonoBehaviour.Instantiate(prof1);
		if(go == null)
			return false;

        if (lifetime > 0.1f)
        {
            PartoceSystemManager script = go.GetComponent<PartoceSystemManager>();
            script.DelayTime = lifetime;
        }

		CombEffect cbe = go.AddComponent<CombEffect>();
		cbe.m_cellSize = sz;
		cbe.checkLine(src, dst);

		cbe.m_comType = CombType.P2P;
		cbe.m_v0 = src;
		cbe.m_v1 = dst;
		cbe.m_fDelayTm = delay;

		// During a delay the beam is collapsed to zero length; the next checkLine after the delay
		// restores its width.
		if(delay > 0.02f)
		{
			go.transform.localScale = new Vector3(0, go.transform.localScale.y, go.transform.localScale.z);
		}

		return true;
	}

	/// <summary>
	/// The start follows src, which must be non-null because its position is read immediately.
	/// </summary>
	static public bool NewCombEffect(GameObject prof0, GameObject prof1, GameObject prof2, 
		GameObject src, Vector3 dst, float delay, float lifetime = 0)
	{
		if(prof1 == null)
            return false;

        Vector2 sz = calCellSize(prof1);

        GameObject go = (GameObject) MonoBehaviour.Instantiate(prof1);
		if(go == null)
			return false;

        if (lifetime > 0.1f)
        {
            PartoceSystemManager script = go.GetComponent<PartoceSystemManager>();
            script.DelayTime = lifetime;
        }

		CombEffect cbe = go.AddComponent<CombEffect>();
		cbe.m_cellSize = sz;
        cbe.checkLine(src.transform.position, dst);

		cbe.m_comType = CombType.O2P;
		cbe.m_go0 = src;
		cbe.m_v1 = dst;
		cbe.m_fDelayTm = delay;

		if(delay > 0.02f)
		{
			go.transform.localScale = new Vector3(0, go.transform.localScale.y, go.transform.localScale.z);
		}
		
		return true;
	}

	/// <summary>
	/// The end follows dst, which must be non-null because its position is read immediately.
	/// </summary>
	static public bool NewCombEffect(GameObject prof0, GameObject prof1, GameObject prof2, 
		Vector3 src, GameObject dst, float delay, float lifetime = 0)
	{
		if(prof1 == null)
            return false;

        Vector2 sz = calCellSize(prof1);

        GameObject go = (GameObject) MonoBehaviour.Instantiate(prof1);
		if(go == null)
			return false;

        if (lifetime > 0.1f)
        {
            PartoceSystemManager script = go.GetComponent<PartoceSystemManager>();
            script.DelayTime = lifetime;
        }

		CombEffect cbe = go.AddComponent<CombEffect>();
		cbe.m_cellSize = sz;
        cbe.checkLine(src, dst.transform.position);

        cbe.m_comType = CombType.P2O;
		cbe.m_v0 = src;
		cbe.m_go1 = dst;
		cbe.m_fDelayTm = delay;

		if(delay > 0.02f)
		{
			go.transform.localScale = new Vector3(0, go.transform.localScale.y, go.transform.localScale.z);
		}
		
		return true;
	}

	/// <summary>
	/// Also rejects null endpoints, hides the children during a delay instead of zeroing the scale,
	/// and reports the new beam to any BaseUnitAI on src's root.
	/// </summary>
	static public bool NewCombEffect(GameObject prof0, GameObject prof1, GameObject prof2, 
		GameObject src, GameObject dst, float delay, float lifetime = 0)
	{
        if (prof1 == null || src == null || dst == null)
            return false;

		Vector2 sz = calCellSize(prof1);

		GameObject go = (GameObject) MonoBehaviour.Instantiate(prof1);
		if(go == null)
			return false;

        if (lifetime > 0.1f)
        {
            PartoceSystemManager script = go.GetComponent<PartoceSystemManager>();
            script.DelayTime = lifetime;
        }

		CombEffect cbe = go.AddComponent<CombEffect>();
		cbe.m_cellSize = sz;
		cbe.checkLine(src.transform.position, dst.transform.position);

		cbe.m_comType = CombType.O2O;
		cbe.m_go0 = src;
		cbe.m_go1 = dst;
		cbe.m_fDelayTm = delay;

        if (delay > 0.02f)
        {
            cbe.setVisible(false);
        }

        Transform root = src.transform.root;
        if (root != null)
        {
            BaseUnitAI script = root.gameObject.GetComponent<BaseUnitAI>();
            if (script != null)
            {
                script.OnSelfCreateCombEff(cbe.gameObject);
            }
        }
		
		return true;
	}

	/// <summary>
	/// Loads the prefab by name through the resource manager and builds an object-to-object beam;
	/// returns false when the prefab cannot be loaded.
	/// </summary>
	static public bool LuaNewCombEffect(string effname, GameObject src, GameObject dst, float delay, float lifetime = 0)
	{
        GameObject skillef = Game.ResourceManager.Instance.TryGetResObj(effname, null, null,true,true,ResMgr.Resource.UFResUseType.Prefab_GeneralArt) as GameObject;
        if (skillef == null)
        {
            return false;
        }

		return NewCombEffect(null, skillef, null, src, dst, delay, lifetime);
	}

	public void FixedUpdate()
	{
		if(m_fDelayTm > 0)
		{
			// The delay is counted in 0.02 s per call whatever the physics timestep, so a delay of
			// 0.1 lasts about five calls. The call that ends it only re-shows the beam; object
			// endpoints are refitted from the next call on.
			m_fDelayTm -= 0.02f;
			if(m_fDelayTm <= 0)
			{
				setVisible(true);
				if(m_comType == CombType.P2P)
					checkLine(m_v0, m_v1);
			}
			return;
		}
        // A destroyed endpoint tests false, so the beam stays at its last fit.
        if (m_comType == CombType.P2O)
        {
            if (m_go1)
            {
                checkLine(m_v0, m_go1.transform.position);
            }
        }
        else if (m_comType == CombType.O2P)
        {
            if (m_go0)
            {
                checkLine(m_go0.transform.position, m_v1);
            }
        }
        else if (m_comType == CombType.O2O)
        {
            if (m_go0 && m_go1)
                checkLine(m_go0.transform.position, m_go1.transform.position);
		}
	}

	public void setVisible(bool v)
	{
		// Only the direct children are toggled; the root stays active.
		foreach(Transform tran in transform)
		{
			tran.gameObject.SetActive(v);
		}
	}


	//Statics:
	static Vector2 calCellSize(GameObject prof)
	{
		// Scans the prefab's children and grandchildren but not its root: x becomes the largest
		// horizontal extent and y the largest height. For example, bounds sized (4,1,0.5) and
		// (1,2,3) give (4,2). The result is zero for a null prefab or one without renderers.
		Vector2 sz = Vector2.zero;
		
		if(prof)
		{
			Renderer rd = null;
			foreach(Transform tran in prof.transform)
			{
				foreach(Transform tran2 in tran)
				{
					rd = tran2.renderer;
					if(rd)
					{
						Bounds b = rd.bounds;
						if(sz.x < Mathf.Max(b.size.x, b.size.z))
							sz.x = Mathf.Max(b.size.x, b.size.z);
						if(sz.y < b.size.y)
							sz.y = b.size.y;
					}
				}
				
				rd = tran.renderer;
				if(rd)
				{
					Bounds b = rd.bounds;
					if(sz.x < Mathf.Max(b.size.x, b.size.z))
						sz.x = Mathf.Max(b.size.x, b.size.z);
					if(sz.y < b.size.y)
						sz.y = b.size.y;
				}
			}
		}
		
		return sz;
	}
}
