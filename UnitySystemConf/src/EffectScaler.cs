/*
 * Loads an effect prefab from Game.ResourceManager by the id in effInfo[0], instantiates a copy
 * and, when effInfo[1] gives a factor other than 1 or 0, resizes the copy. UpdateScaler stores the
 * object in targetObj and sets its transform scale to the factor. The three private scalers then
 * read targetObj and multiply the size, speed, force and width values of legacy particles,
 * Shuriken particle systems and trails on it and its children. Those values are multiplied in
 * place, so each UpdateScaler call on the same object compounds them, while the transform scale is
 * simply reassigned.
 */
using System;
using UnityEngine;

internal class EffectScaler
{
	/// <summary>
	/// UpdateScaler sets this and the three scalers read it, so they must run after it is assigned.
	/// </summary>
	private GameObject	targetObj;
	public EffectScaler ()
	{}

	private static EffectScaler _instance = null;
	
    /// <summary>
    /// 实现原型复制特效实例，按比例进行缩放
    /// </summary>
    /// <param name="effInfo">原型编号及缩放比</param>
    public GameObject GetResEff(string[] effInfo)
    {
		string res = effInfo[0];
		// An empty id or "0" means no effect, so null is returned before any lookup.
		if(res == string.Empty || res == "0"){
			return null;
		}
        GameObject prefabEff = Game.ResourceManager.Instance.TryGetResObj(res) as GameObject;
        if (prefabEff == null)
        {
            return null;
        }
		
        // 实例化
		prefabEff = UnityEngine.Object.Instantiate(prefabEff) as GameObject;
		
        float scaleFactor = 1f;
        // Empty or "0" keeps the factor at 1, which UpdateScaler treats as no change; any other
        // text goes to float.Parse, which throws FormatException if it is not numeric. For {"fx",
        // "1.5"} the copy gets localScale (1.5, 1.5, 1.5) and every particle start size is
        // multiplied by 1.5.
        if (!(effInfo[1] == String.Empty || effInfo[1] == "0"))
            scaleFactor = float.Parse(effInfo[1]);
        
        UpdateScaler(prefabEff, scaleFactor);
		
		return prefabEff;
    }

    public void UpdateScaler(GameObject obj, float ratio = 1f)
    {
        //如果为NULL则不处理
        if(obj == null || ratio == 1f || ratio == 0f)
            return;
		
        targetObj = obj;
        targetObj.transform.localScale = new Vector3(ratio, ratio, ratio);
        ScaleLegacySystems(ratio);
        ScaleShurikenSystems(ratio);
        ScaleTrailRenderers(ratio);
    }

    // Scale the legacy particle system
    private void ScaleLegacySystems(float scaleFactor)
    {
        // GetComponentsInChildren also returns the root object's own components, and it skips
        // inactive children by default.
        ParticleEmitter[] emres = targetObj.transform.GetComponentsInChildren<ParticleEmitter>();
        ParticleAnimator[] anims = targetObj.transform.GetComponentsInChildren<ParticleAnimator>();

        // Scale emitter, and start size
        foreach(ParticleEmitter emit in emres)
        {
            emit.minSize *= scaleFactor;
            emit.maxSize *= scaleFactor;
            emit.worldVelocity *= scaleFactor;
            emit.localVelocity *= scaleFactor;
            emit.rndVelocity *= scaleFactor;
        }
        // Scale the forces by the set amount
        foreach(ParticleAnimator anim in anims)
        {
            anim.force *= scaleFactor;
            anim.rndForce *= scaleFactor;
        }
    }

    // New Shuriken System scaler
    private void ScaleShurikenSystems(float scaleFactor)
    {
        ParticleSystem[] systems = targetObj.transform.GetComponentsInChildren<ParticleSystem>();
        foreach( var system in systems)
        {
            system.startSpeed *= scaleFactor;
            system.startSize *= scaleFactor;
            // Gravity is scaled along with speed so particle paths keep the same shape at the new
            // size.
            system.gravityModifier *= scaleFactor;
        }
    }

    // Element trail scaler
    private void ScaleTrailRenderers(float scaleFactor)
    {
        TrailRenderer[] trails = targetObj.transform.GetComponentsInChildren<TrailRenderer>();
        foreach( var trail in trails)
        {
            trail.startWidth *= scaleFactor;
            trail.endWidth *= scaleFactor;
        }
    }
	
	public static EffectScaler Instance
	{
		get {
			if(_instance == null)	_instance = new EffectScaler();
			return _instance;
		}
	}
}
