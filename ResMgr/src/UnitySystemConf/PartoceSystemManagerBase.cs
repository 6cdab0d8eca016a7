/*
 * Start schedules destruction after DelayTime seconds unless setAutoDestroy(false) ran first.
 * reset restarts the child particles and animators, moves the hierarchy to partLayer and starts a
 * DelayTime countdown. Update runs that countdown down unless paused and deactivates the object
 * when it reaches zero.
 */
using UnityEngine;

//粒子系统的管理
namespace UnitySystemConf
{
public class PartoceSystemManagerBase : MonoBehaviour {

	public int partLayer;
	public float DelayTime = 10f;
	public ParticleSystem[] par_list;
	public GameObject[] animi_list;
	public bool AdjustRot = false;                 //是否调整角色的朝向
	public PosEff EffPosSet;					// 自定义位置文件
	public bool isFollow;							//特效是否跟spine
	public bool isFollowBip = false;                //如果需要follow的时候，是使用节点还是根节点
	
	/// <summary>
	/// Stays negative until reset is called, so Update counts nothing down before then.
	/// </summary>
	float lifetime = -1f;
	private bool isPuase = false;
	private bool autoDestroy = true;

	/// <summary>
	/// Must be called before Start to prevent the timed Destroy.
	/// </summary>
	public void setAutoDestroy(bool destroy)
	{
		autoDestroy = destroy;
	}

	// Use this for initialization
	void Start () {
		// A DelayTime of zero or less disables the timed destruction.
		if (autoDestroy && DelayTime > 0)
			Destroy (this.gameObject, DelayTime);
	}

	public void puase(){
		isPuase = true;
	}

	public void resume(){
		isPuase = false;
	}

	public bool isPuased(){
		return isPuase;
	}

	public void reset(){
		// 计时end
		lifetime = DelayTime;
		// 重置layer
		gameObject.layer = partLayer;

		// Includes inactive children, while the particle and animator lookups below do not.
		Transform[] gos = gameObject.GetComponentsInChildren<Transform>(true);
		foreach (Transform go in gos) {
			if (go.gameObject.layer != partLayer)
			{
				go.gameObject.layer = partLayer;
			}
		}
		// 重置粒子
		ParticleSystem[] pars = gameObject.GetComponentsInChildren<ParticleSystem> ();
		for(int i=0; i<pars.Length; i++) {
			pars[i].time = 0f;
			pars[i].Play();
		}

		Animator[] anis = gameObject.GetComponentsInChildren<Animator>();
		for (int i = 0; i < anis.Length; i++)
		{
			anis[i].speed = 1;
		}
		isPuase = false;
	}

	void Update () {
		if (!isPuase && lifetime > 0f)
		{
			lifetime -= Time.deltaTime;
			if (lifetime <= 0f)
			{
				gameObject.SetActive(false);
			}
		}
	}
}

}
