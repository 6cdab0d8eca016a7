//怪物模型表
public class CData_MonsterModle_Element
{
	public int		m_ModleID		;		//怪物的ID
	public int		m_ShaderType		;		//怪物显示的Shader
	public int		m_IsShowBlood		;		//怪物是否显示血条
	public int		m_MonsterPose		;		//怪物站位朝向
	public int		m_HeroSing		;		//屏幕中怪物位置
	public int		m_Sex		;		//怪物的性别
	public int		m_CampType		;		//阵营类型
	public int		m_Nation		;		//所属国家
	public int		m_Family		;		//怪物的种族
	public int		m_Element		;		//怪物的属性
	public int		m_Weapon		;		//自身的武器
	public string		m_Info		;		//怪物的备注
	public string		m_HeadPic		;		//怪物伙伴的头像
	public string[]		m_FootEffect		;		//英雄的脚下特效
	public string		m_UnitName		;		//预设体名字
	public float		m_Scale		;		//预设体缩放比
	public string		m_CraneProfeb		;		//起吊武器
	public float		m_CraneScale		;		//起吊武器缩放
	/// <summary>
	/// This starts true, so a default-constructed element reports an error until a loader clears
	/// the flag.
	/// </summary>
	public bool m_bError = true;
    public CData_MonsterModle_Element(){}
	public bool GetError()
	{
		return m_bError;
	}
	public void SetError(bool bError)
	{
		m_bError = bError;
	}

	/// <summary>
	/// The read order must match Serialize exactly. The binary data carries no field names, so a
	/// mismatch shifts every later value.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		m_ModleID 		= sPack.GetInt();		//怪物的ID
		m_ShaderType 		= sPack.GetInt();		//怪物显示的Shader
		m_IsShowBlood 		= sPack.GetInt();		//怪物是否显示血条
		m_MonsterPose 		= sPack.GetInt();		//怪物站位朝向
		m_HeroSing 		= sPack.GetInt();		//屏幕中怪物位置
		m_Sex 		= sPack.GetInt();		//怪物的性别
		m_CampType 		= sPack.GetInt();		//阵营类型
		m_Nation 		= sPack.GetInt();		//所属国家
		m_Family 		= sPack.GetInt();		//怪物的种族
		m_Element 		= sPack.GetInt();		//怪物的属性
		m_Weapon 		= sPack.GetInt();		//自身的武器
		m_Info 		= sPack.GetString();		//怪物的备注
		// The stored text is the key translated through CLanguage. After this line m_Info holds
		// the translated text, which is what Serialize writes back.
		m_Info = CLanguage.getLanStr(m_Info);
		m_HeadPic 		= sPack.GetString();		//怪物伙伴的头像
		m_FootEffect 		= sPack.GetStringAry1();		//英雄的脚下特效
		m_UnitName 		= sPack.GetString();		//预设体名字
		m_Scale 		= sPack.GetFloat();		//预设体缩放比
		m_CraneProfeb 		= sPack.GetString();		//起吊武器
		m_CraneScale 		= sPack.GetFloat();		//起吊武器缩放
	}
	/// <summary>
	/// The layout is eleven ints, the strings, a string array and two floats, interleaved in the
	/// order UnSerialize reads them.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt		(m_ModleID		);		//怪物的ID
		sPack.PutInt		(m_ShaderType		);		//怪物显示的Shader
		sPack.PutInt		(m_IsShowBlood		);		//怪物是否显示血条
		sPack.PutInt		(m_MonsterPose		);		//怪物站位朝向
		sPack.PutInt		(m_HeroSing		);		//屏幕中怪物位置
		sPack.PutInt		(m_Sex		);		//怪物的性别
		sPack.PutInt		(m_CampType		);		//阵营类型
		sPack.PutInt		(m_Nation		);		//所属国家
		sPack.PutInt		(m_Family		);		//怪物的种族
		sPack.PutInt		(m_Element		);		//怪物的属性
		sPack.PutInt		(m_Weapon		);		//自身的武器
		// The NoZeroEnd writer is paired with GetString on the read side, so both must keep the
		// same string format.
		sPack.PutStringNoZeroEnd		(m_Info		);		//怪物的备注
		sPack.PutStringNoZeroEnd		(m_HeadPic		);		//怪物伙伴的头像
		sPack.PutStringAry1		(m_FootEffect		);		//英雄的脚下特效
		sPack.PutStringNoZeroEnd		(m_UnitName		);		//预设体名字
		sPack.PutFloat		(m_Scale		);		//预设体缩放比
		sPack.PutStringNoZeroEnd		(m_CraneProfeb		);		//起吊武器
		sPack.PutFloat		(m_CraneScale		);		//起吊武器缩放
	}
}
