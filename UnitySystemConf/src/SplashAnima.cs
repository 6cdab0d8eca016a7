/*
 * Shows the splash logo and, when the white block's color tween finishes, starts GameAllEx and
 * destroys the splash object. It is a lazily created singleton; if uiRoot/UI_FlashLogo is missing,
 * Init does nothing and the tween callback is never registered.
 */
using UnityEngine;
using Game;

class SplashAnima
{
    GameObject splashObj;
    
    private static SplashAnima _install = null;

    public void Init()
    {
        splashObj = GameObject.Find("uiRoot/UI_FlashLogo");
        if (splashObj == null)
        {
            return;
        }

        GameObject imgLogo = splashObj.transform.FindChild("CompanyLogoText").gameObject;

        imgLogo.SetActive(true);
        GameObject go = splashObj.transform.FindChild("WhiteBlock").gameObject;
        go.SetActive(true); 
        TweenColor tc = go.GetComponent<TweenColor>();
        tc.AddOnFinished(OnTweenFinish);
    }

    void OnTweenFinish()
    {
        GameAllEx.Instance.Init();
        GameObject.Destroy(splashObj);
    }

    // static part
    public static SplashAnima Instance
    {
        get
        {
            if (_install == null)
            {
                _install = new SplashAnima();
            }
            return _install;
        }
    }
}
