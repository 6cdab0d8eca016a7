/*
 * Turns effect nodes on or off from the global performance settings. FilterNode toggles two named
 * child nodes against the level stored in PreformanceStrategy.Instance. TryFilterNode is the gated
 * entry point that runs it only after a performance change has been flagged.
 * FilterLowPerfomanceObj shows or hides a whole object. Every method returns early in the Windows
 * editor, so editor play keeps objects as authored.
 */
using UnityEngine;

public class EffUtil
{
    public EffUtil()
    {
        
    }

    #region
    public static bool m_bFilterEff = true;
    public static bool m_bFilterEffNode = true;
    public static void Init()
    {
        
    }

    public static void TryFilterNode(GameObject gameObj)
    {
        // bChangPreformance is set by PreformanceStrategy.SetPreformanceLv only when a higher
        // level is chosen, so nothing is filtered before that.
        if(null == gameObj || !PreformanceStrategy.Instance.bChangPreformance)
        {
            return;
        }

        if (Application.platform == RuntimePlatform.WindowsEditor)
            return;

        FilterNode(gameObj);
    }

    public static void FilterNode(GameObject gameObj)
    {
       
        if(false == m_bFilterEffNode)
        {
            return;
        }

        if(null == gameObj)
        {
            return;
        }
        
        if (Application.platform == RuntimePlatform.WindowsEditor)
            return;

        GameObject targetObj;
        // FindChild looks only at direct children with these exact names; a missing child is
        // skipped.
        Transform trans1 = gameObj.transform.FindChild("FilterEff_1");
        Transform trans2 = gameObj.transform.FindChild("FilterEff_2");

        if ( null != trans1)
        {
            targetObj = trans1.gameObject;
            // Enabled when the integer value of the level is at least 3; FilterEff_2 below needs
            // only 2, so it stays on at one more level.
            bool bisActive = (int)PreformanceStrategy.Instance.customPreformanceLv >= 3;
            // SetActive is called only when the state differs.
            if(targetObj.activeSelf != bisActive)
            {
                targetObj.SetActive(bisActive);
            }
        }

        if ( null != trans2)
        {
            targetObj = trans2.gameObject;
            bool bisActive = (int)PreformanceStrategy.Instance.customPreformanceLv >= 2;
            if(targetObj.activeSelf != bisActive)
            {
               targetObj.SetActive(bisActive);
            }
        }
    }

     public static void FilterLowPerfomanceObj(GameObject gameObj)
     {
        if(null == gameObj)
        {
            return;
        }

        if (Application.platform == RuntimePlatform.WindowsEditor)
            return;

        // The object is hidden at Low and reactivated at any other level, so this can also turn a
        // hidden object back on.
        bool bIsActive = ePreformanceLv.Low != PreformanceStrategy.Instance.customPreformanceLv;
        gameObj.SetActive(bIsActive);
    }
    #endregion

    #region
    #endregion
}
