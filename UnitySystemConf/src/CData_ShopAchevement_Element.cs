using UnityEngine;


//<summary>
//有償成就表	購入型
//</summary>


public class CData_ShopAchevement_Element 
{
	public int m_Type;	//類型
	public int m_GoodsID;	//商品ID
	public int m_Value;	//目標商品購入數量（購入數量超過該最大值，鎖將不會放開）
	public string m_GoodsName;	//商品名
	public string m_UnlockDescribe;	//開放描述
	public int m_NeedDiamond;	//完成時需要寶石
	public int m_NeedCoin1;	//完成時需要的交易道具1
	public int m_NeedCoinNum1;	//完成時需要的交易道具1–需求個數
	public int m_NeedCoin2;	//完成時需要的交易道具2
	public int m_NeedCoinNum2;	//完成時需要的交易道具2–需求個數
	public int m_RewardDiamond;	//獎勵_元寶
	public int m_RewardItem;	//獎勵_道具
	public int m_RewardItemNum;	//獎勵_道具數量
	public int m_PresentCondition;	//贈品條件

    /// <summary>
    /// Defaults to true, so only elements that were filled in clear it.
    /// </summary>
    public bool m_bError = true;//錯誤標記
    public CData_ShopAchevement_Element()
    {
    }
    public bool GetError()
    {
        return m_bError;
    }

    public void SetError(bool bError)
    {
        m_bError = bError;
    }
    /// <summary>
    /// The read order is the wire format. Both names are translated after reading, so Serialize
    /// writes the translated text.
    /// </summary>
    public void UnSerialize(Packet sPack)
    {
		m_Type = sPack.GetInt();	//類型
		m_GoodsID = sPack.GetInt();	//商品ID
		m_Value = sPack.GetInt();	//目標商品購入數量（購入數量超過該最大值，鎖將不會放開）
		m_GoodsName = sPack.GetString();
        m_GoodsName = CLanguage.getLanStr(m_GoodsName);	//商品名
		m_UnlockDescribe = sPack.GetString();
        m_UnlockDescribe = CLanguage.getLanStr(m_UnlockDescribe);	//開放描述
		m_NeedDiamond = sPack.GetInt();	//完成時需要寶石
		m_NeedCoin1 = sPack.GetInt();	//完成時需要的交易道具1
		m_NeedCoinNum1 = sPack.GetInt();	//完成時需要的交易道具1–需求個數
		m_NeedCoin2 = sPack.GetInt();	//完成時需要的交易道具2
		m_NeedCoinNum2 = sPack.GetInt();	//完成時需要的交易道具2–需求個數
		m_RewardDiamond = sPack.GetInt();	//獎勵_元寶
		m_RewardItem = sPack.GetInt();	//獎勵_道具
		m_RewardItemNum = sPack.GetInt();	//獎勵_道具數量
		m_PresentCondition = sPack.GetInt();	//贈品條件

    }
    /// <summary>
    /// Must write the fields in the same order that UnSerialize reads them.
    /// </summary>
    public void Serialize(ref Packet sPack)
    {
		sPack.PutInt(m_Type);	//類型
		sPack.PutInt(m_GoodsID);	//商品ID
		sPack.PutInt(m_Value);	//目標商品購入數量（購入數量超過該最大值，鎖將不會放開）
		sPack.PutStringNoZeroEnd(m_GoodsName);	//商品名
		sPack.PutStringNoZeroEnd(m_UnlockDescribe);	//開放描述
		sPack.PutInt(m_NeedDiamond);	//完成時需要寶石
		sPack.PutInt(m_NeedCoin1);	//完成時需要的交易道具1
		sPack.PutInt(m_NeedCoinNum1);	//完成時需要的交易道具1–需求個數
		sPack.PutInt(m_NeedCoin2);	//完成時需要的交易道具2
		sPack.PutInt(m_NeedCoinNum2);	//完成時需要的交易道具2–需求個數
		sPack.PutInt(m_RewardDiamond);	//獎勵_元寶
		sPack.PutInt(m_RewardItem);	//獎勵_道具
		sPack.PutInt(m_RewardItemNum);	//獎勵_道具數量
		sPack.PutInt(m_PresentCondition);	//贈品條件

    }
   
}
