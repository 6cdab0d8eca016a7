/*
 * Binds no child widgets; InitView only checks that the root object exists.
 */
using UnityEngine;

public class UI_ItemDropUI : UIScriptInfo
{
    public override void InitView()
    {
        if(this.gameObject == null)
        {
            return;
        }
            }
}
