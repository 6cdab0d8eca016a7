/*
 * Shows a confirmation popup for buying gold with diamonds. Instance lazily creates one shared
 * object, Creat builds the popup under the UI root showing the diamond cost and gold amount, and
 * its buttons either destroy it or send the buy request and then destroy it.
 */
using UnityEngine;

public class GetGoldHandConfirm
{
    public static GetGoldHandConfirm mMessageConfirm;
    UI_GetGoldHandConfirmUI m_MessageConfirminfo;
    public GameObject UI_MessageConfirm = null;

    public GetGoldHandConfirm()
    {

    }
	
    public static GetGoldHandConfirm Instance()
    {
        if (mMessageConfirm == null)
        {
            mMessageConfirm = new GetGoldHandConfirm();
        }

        return mMessageConfirm;
    }

    public void Creat(int nDiamon, int nMoney)
    {
        //确认窗口
        if (UI_MessageConfirm == false)
        {
            // UnityEngine.Object's bool conversion treats a destroyed popup as false, so Creat
            // builds a new one after Close or Buy and does nothing while one is open.
            UI_MessageConfirm = UIPrefabPool.Instance().DisplayResObj(Enum_PrefabName.UI_GoldHandMessageBox, null);
            UI_MessageConfirm.transform.parent = Mgr.UI.Root.transform;
            UI_MessageConfirm.transform.localScale = Vector3.one;
            UI_MessageConfirm.transform.localPosition = Vector3.zero;

            UI_MessageConfirm.SetActive(true);

            m_MessageConfirminfo = UI_MessageConfirm.GetComponent<UI_GetGoldHandConfirmUI>();

            m_MessageConfirminfo.m_Label_ConsumeDiamon.text = nDiamon.ToString();
            m_MessageConfirminfo.m_Label_GetGold.text = nMoney.ToString();

            UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyGoldCancel).onClick = Close;
            UIEventListener.Get(m_MessageConfirminfo.m_Button_BuyGold).onClick = Buy;            
        }
    }

    void Close(GameObject go)
    {
        GameObject.Destroy(UI_MessageConfirm);
    }

    void Buy(GameObject go)
    {
        // The request is sent before the popup is destroyed.
        GoldHand.Instance().SendGetOneTurnMsg();
        GameObject.Destroy(UI_MessageConfirm);
    }
}
