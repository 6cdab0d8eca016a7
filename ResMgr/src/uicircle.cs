/*
 * A lazily created singleton finds the ui_circle object under uiRoot, scales it, switches the UI
 * camera to solid-colour clearing and shows it. Destory hides it again.
 */
using UnityEngine;

public class UICircle{
    private GameObject CircleObj;
    
	private static UICircle _install;

    public UICircle() { }

    public static UICircle Instance
    {
        get{
            if (_install == null)
            {
                _install = new UICircle();
            }

            return _install;
        }
    }

    public void ShowCircle()
    {
        CircleObj = GameObject.Find("uiRoot/ui_circle");

		if(CircleObj == null)
		{
			return;
		}

        CircleObj.transform.localScale = new Vector3(80, 80, 80);
		
		// The object is deactivated here and reactivated below, so a circle that is already
		// showing is toggled off and on again.
		CircleObj.SetActive(false);
		
		Camera cam = GUIRoot.Instance.ui_2D_Camera.GetComponent<Camera>();
		
		if(cam != null)
		cam.clearFlags = CameraClearFlags.SolidColor;
		
		if(!CircleObj.activeSelf)
			CircleObj.SetActive(true);
    }
	
	//Android 特别特殊，要隔一次才行
	public void ShowCircleLateForAndroid()
	{
		// Relies on ShowCircle having found the object earlier.
		if(CircleObj == null)
		{
			return;
		}
		
		CircleObj.SetActive(true);
	}

    public void Destory()
    {
        if (CircleObj != null)
        {
            CircleObj.SetActive(false);
        }
    }
}
