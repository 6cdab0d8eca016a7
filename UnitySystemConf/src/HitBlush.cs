/*
 * Flashes a unit's first render object with a fixed red tint on ShowRedInit, then Update blends
 * the material colour back to the colour recorded at Awake and switches itself off.
 */
using UnityEngine;

public class HitBlush : MonoBehaviour {
	//渲染组件
	public GameObject rander = null;	
	//原始颜色
	private Color orgColor;
	//当前颜色
	private Color curColor;
	private float t = 0.0f;
	
	private BaseUnitAI baseai;
	
	/// <summary>
	/// Skips units without a _Color property; resetting t lets a repeat hit restart the blend.
	/// </summary>
	public void ShowRedInit()
	{
		if(null == rander || !rander.GetComponent<Renderer>().material.HasProperty("_Color"))
		{
			return;
		}
		Color xuetiao = new Color(210.0f/255.0f, 0.0f/255.0f, 00f/255.0f, 1.0f);
		rander.renderer.material.color = xuetiao;
		curColor = xuetiao;
		t = 0.0f;
		enabled = true;
	}
	
	public void Initialization()
	{
		baseai = GetComponent<BaseUnitAI>();	
		if(baseai !=null && baseai.renderObject != null && baseai.renderObject.Count > 0)
			rander = baseai.renderObject[0];
		
		orgColor = Color.white;
        if (null != rander && rander.GetComponent<Renderer>().material.HasProperty("_Color"))
		{
			orgColor = rander.GetComponent<Renderer>().material.color;		
			curColor = orgColor;
		}
		else
		{
			this.enabled = false;
		}
	}
	
	void Awake()
	{
		Initialization();
	}
	void  Update (){
				
		if (t <= 1.0f)
		{
			if(null != rander)
			{
				rander.renderer.material.color = Color.Lerp(curColor, orgColor, t);				
			}
			// Steps of 0.05 pass 1 after about 21 frames, when the colour snaps back exactly and
			// the component disables.
			t += 0.05f;
		}
		else
		{
			if(null != rander)
			{
				rander.GetComponent<Renderer>().material.color = orgColor;
			}
			this.enabled = false;
		}
	}
}
