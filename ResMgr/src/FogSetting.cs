/*
 * Forces fog on while the attached camera renders, then restores the scene's previous fog setting
 * afterwards.
 */
using UnityEngine;

public class FogSetting: MonoBehaviour {
	private bool previousFogState;
	private bool enableFog = true;
	
	void Start () {		
	}

	void Update () {
	}
	void OnPreRender() {
		previousFogState = RenderSettings.fog;
		RenderSettings.fog = enableFog;
	}
	void OnPostRender() {
		RenderSettings.fog = previousFogState;
	}
}
