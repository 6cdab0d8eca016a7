/// <summary>
/// Holds one world camera record: an id, a world name and picture, six edge and offset floats, an
/// entry limit and a hero scale. UnSerialize and Serialize handle these in one fixed order that
/// must stay in step. The name is translated through CLanguage.getLanStr on read, and m_bError
/// starts true and changes only through SetError.
/// </summary>
public class CData_WorldCamera_Element
{
			 /// <summary>
			/// 世界id
			/// </summary>
		public int m_ID;
			 /// <summary>
			/// 城池名字
			/// </summary>
		public string m_WorldName;
			 /// <summary>
			/// 城池名地图
			/// </summary>
		public string m_WorldPic;
		public float m_MLeft;
		public float m_MRight;
		public float m_MTop;
		public float m_Mbottom;
		public float m_PY;
		public float m_RX;
		public int m_EnterLimit;
				 /// <summary>
			/// 英雄显示比例
			/// </summary>
		public float m_HeroScale;

	public bool m_bError = true;

	public CData_WorldCamera_Element()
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

	public void UnSerialize(Packet sPack)
	{
		 m_ID= sPack.GetInt();
		 m_WorldName= sPack.GetString();
		m_WorldName = CLanguage.getLanStr(m_WorldName);
		 m_WorldPic= sPack.GetString();
		 m_MLeft= sPack.GetFloat();
		 m_MRight= sPack.GetFloat();
		 m_MTop= sPack.GetFloat();
		 m_Mbottom= sPack.GetFloat();
		 m_PY= sPack.GetFloat();
		 m_RX= sPack.GetFloat();
		 m_EnterLimit= sPack.GetInt();
		 m_HeroScale= sPack.GetFloat();
	}
	public void Serialize(ref Packet sPack)
	{
		 sPack.PutInt(m_ID);
		 sPack.PutStringNoZeroEnd(m_WorldName);
		 sPack.PutStringNoZeroEnd(m_WorldPic);
		 sPack.PutFloat(m_MLeft);
		 sPack.PutFloat(m_MRight);
		 sPack.PutFloat(m_MTop);
		 sPack.PutFloat(m_Mbottom);
		 sPack.PutFloat(m_PY);
		 sPack.PutFloat(m_RX);
		 sPack.PutInt(m_EnterLimit);
		 sPack.PutFloat(m_HeroScale);
	}
}
