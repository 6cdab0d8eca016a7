/// <summary>
/// Holds one suit row and reads it from or writes it to a Packet in one fixed field order.
/// UnSerialize passes the name and info through CLanguage.getLanStr and also copies the six
/// attribute ints into m_EnumAttr, indexed by emAttr, so they can be fetched by number through
/// GetEnumAttr.
/// </summary>
public class CData_Suit_Element
{
	public enum emAttr
	{
		EA_AttrType1 = 0,
		EA_Val1,
		EA_AttrType2,
		EA_Val2,
		EA_AttrType3,
		EA_Val3,
		emAttr_Max,
	};
    public int m_SuitID;

	public int m_HeroID;

	public string m_SuitName;

	public string m_SuitInfo;

	public string m_SuitIcon;

	public int m_SuitUnlockItem;

	public int m_ItemNum;

	public string m_UnitName;

	public float[] m_UnitRotation;
    /// <summary>
    /// Sized by emAttr_Max, which is 6. Both accessors index it directly, so an nType outside 0 to
    /// 5 throws IndexOutOfRangeException.
    /// </summary>
    public int[] m_EnumAttr = new int[(int)emAttr.emAttr_Max];
	public int m_AttrType1;

	public int m_Val1;

	public int m_AttrType2;

	public int m_Val2;

	public int m_AttrType3;

	public int m_Val3;

	public bool m_bError = true;

	public bool GetError()
	{
		return m_bError;
	}

	public void SetError(bool bError)
	{
		m_bError = bError;
	}
	public void AddEnumAttr(int nType,int nValue)
	{
		m_EnumAttr[nType] = nValue;
	}
	public int GetEnumAttr(int nType)
	{
		return m_EnumAttr[nType];
	}
	public void UnSerialize(Packet sPack)
	{
		m_SuitID = sPack.GetInt();

		m_HeroID = sPack.GetInt();
		
		m_SuitName = sPack.GetString();
		// Serialize writes these converted strings, so a round trip stores the getLanStr result
		// rather than the text first read.
		m_SuitName = CLanguage.getLanStr(m_SuitName);
		m_SuitInfo = sPack.GetString();
		m_SuitInfo = CLanguage.getLanStr(m_SuitInfo);
		
		m_SuitIcon = sPack.GetString();

		m_SuitUnlockItem = sPack.GetInt();
		
		m_ItemNum = sPack.GetInt();

		m_UnitName = sPack.GetString();

		m_UnitRotation = sPack.GetFloatAry1();

		// Only UnSerialize keeps m_EnumAttr in step with the six fields. Setting a field directly
		// leaves the array stale, and Serialize writes the fields, not the array.
		m_AttrType1 = sPack.GetInt();
		AddEnumAttr(0,m_AttrType1);
		m_Val1 = sPack.GetInt();
		AddEnumAttr(1,m_Val1);
		m_AttrType2 = sPack.GetInt();
		AddEnumAttr(2,m_AttrType2);
		m_Val2 = sPack.GetInt();
		AddEnumAttr(3,m_Val2);
		m_AttrType3 = sPack.GetInt();
		AddEnumAttr(4,m_AttrType3);
		m_Val3 = sPack.GetInt();
		AddEnumAttr(5,m_Val3);
	}
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_SuitID);

		sPack.PutInt(m_HeroID);

		sPack.PutStringNoZeroEnd(m_SuitName);

		sPack.PutStringNoZeroEnd(m_SuitInfo);

		sPack.PutStringNoZeroEnd(m_SuitIcon);

		sPack.PutInt(m_SuitUnlockItem);

		sPack.PutInt(m_ItemNum);

		sPack.PutStringNoZeroEnd(m_UnitName);

		sPack.PutFloatAry1(m_UnitRotation);

		sPack.PutInt(m_AttrType1);

		sPack.PutInt(m_Val1);

		sPack.PutInt(m_AttrType2);

		sPack.PutInt(m_Val2);

		sPack.PutInt(m_AttrType3);

		sPack.PutInt(m_Val3);
	}
}
