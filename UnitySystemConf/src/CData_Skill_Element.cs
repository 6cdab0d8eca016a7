/// <summary>
/// Holds one row of a skill configuration table and converts it to and from a Packet. UnSerialize
/// fills every field by reading the packet in one fixed sequence. Serialize writes the same fields
/// back in that same sequence. Both sides must list fields identically, because the packet carries
/// no field names and each read takes whatever value comes next. Seven display strings are passed
/// through CLanguage.getLanStr as they are read. An error flag that starts as true sits beside the
/// data and is read and set only through its accessor pair.
/// </summary>
public class CData_Skill_Element//表的数据项名称
{
	public int m_SkillID;
	public string m_tip1;
	public string m_SkillName;
	public string m_SkillIcon;
	public int m_SkillLV;
	public string m_SkillSE1;
	public string m_SkillSE2;
	public string m_SkillSEBindTarget;
	public int m_AddPower;
	public int m_PowerSkillBG;
	public int m_NeedGold;
	public int m_NeedGoldLv;
	public int m_NeedEquipLv;
	public int m_MaxLvLimit;
	public int m_NeedItem;
	public int m_NeedItemNum;
	public int m_SpellEffType;
	public int m_UseLua;
	/// <summary>
	/// One-dimensional string array, read with GetStringAry1 and written with PutStringAry1; the
	/// element count is handled by those Packet methods, not here.
	/// </summary>
	public string[] m_LuaCon;
	public int m_SkillActiveCon;
	public int[] m_SkillActive;
	public int m_HoldTarget;
	public int m_DisablePowerSkill;
	public int m_Target;
	public int[] m_HaloSkillArea;
	public string m_SkillStart;
	public float m_SkillStartSpeed;
	public string m_SkillLoop;
	public float m_SkillLoopSpeed;
	public string m_SkillAttack;
	public float m_SkillAttackSpeed;
	public string m_SkillLoopAttack;
	public float m_SkillLoopAttackSpeed;
	/// <summary>
	/// Jagged string arrays like this one go through GetStringAry2 and PutStringAry2. Each inner
	/// array can have its own length.
	/// </summary>
	public string[][] m_SkillStartEffect;
	public string[][] m_SkillLoopEffect;
	public string[][] m_SkillAttackEffect;
	public int m_AttackEffectLoop;
	public string[][] m_SkillLoopAttackEffect;
	public string[][] m_StartBindTargetEffect;
	public string[][] m_BindTargetEffect;
	public int m_BindTargetEffectLoop;
	public int m_SkillLock;
	public int m_SkillCD;
	public int m_SingTime;
	public int[] m_SingBrackType;
	public int m_ChanTime;
	public int m_TotalChanTime;
	public int m_ChanCount;
	public int[] m_ChanBrackType;
	public float m_FlySpeed;
	public string[][] m_Bullet;
	public float m_BulletType;
	public int m_FireBulletPos;
	/// <summary>
	/// Vector3 values move as a unit through GetVector3 and PutVector3, so adding or removing one
	/// shifts every later field in the stream.
	/// </summary>
	public UnityEngine.Vector3 m_FireBulletHight;
	public int m_BulletHitTargetPos;
	public int m_Shake;
	public int m_NeedHp;
	public int m_SummonSkill;
	public UnityEngine.Vector3 m_SummonPos;
	public int m_SummonBornType;
	public int m_SummonLifeTime;
	public string[][] m_SummonPosEffect;
	public int m_CreateAtt;
	public int m_FireRange;
	public int m_SaveTaget;
	public int m_TagSelType;
	public int m_Value0;
	public int m_Value1;
	public int m_Value2;
	public int m_Value3;
	public string m_Value4;
	public int m_Value5;
	public int m_EffectID1;
	public int m_Probability1;
	public int m_EffectID2;
	public int m_Probability2;
	public int m_EffectID3;
	public int m_Probability3;
	public string m_SkillTipText;
	public string m_SkillTipValue;
	public string m_SkillHitRateTip;
	public string m_SkillLingYuTip;
	public string m_SkillTriggerTipText;
	public int m_SkillCameraEffectID;
	public UnityEngine.Vector3 m_CloseCamera;
	public int[] m_SlowCamera;
	public int m_Afterimage;
	public float[] m_AfterimageInfo;
	public float[] m_AfterimageColor;
	public int m_ShowSkillName;
	/// <summary>
	/// Starts as true for every new instance; UnSerialize never changes it, so only SetError or a
	/// direct write can turn it off.
	/// </summary>
	public bool m_bError=true;

	/// <summary>
	/// Returns the flag as stored, with no check of the loaded data.
	/// </summary>
	public bool GetError()
	{
		return m_bError;
	}

	/// <summary>
	/// Overwrites the flag unconditionally; nothing else in this class reacts to the change.
	/// </summary>
	public void SetError( bool bError )
	{
		m_bError	=	bError;
	}

	/// <summary>
	/// Consumes fields from sPack strictly in declaration-like order, so a packet built by
	/// Serialize reads back into the same fields. Inserting, removing or reordering a read without
	/// the matching change in Serialize makes every following field take the wrong bytes.
	/// </summary>
	public void UnSerialize(Packet sPack)
	{
		// The ID is the first value in the stream; any reader that peeks at the ID before full
		// parsing depends on this position.
		m_SkillID = sPack.GetInt();
		m_tip1 = sPack.GetString();
		// The raw string read from the packet is replaced by the result of CLanguage.getLanStr, so
		// after loading this field holds the looked-up text, not the value that was in the packet.
		m_tip1 = CLanguage.getLanStr(m_tip1);
		m_SkillName = sPack.GetString();
		m_SkillName = CLanguage.getLanStr(m_SkillName);
		m_SkillIcon = sPack.GetString();
		m_SkillLV = sPack.GetInt();
		m_SkillSE1 = sPack.GetString();
		m_SkillSE2 = sPack.GetString();
		m_SkillSEBindTarget = sPack.GetString();
		m_AddPower = sPack.GetInt();
		m_PowerSkillBG = sPack.GetInt();
		m_NeedGold = sPack.GetInt();
		m_NeedGoldLv = sPack.GetInt();
		m_NeedEquipLv = sPack.GetInt();
		m_MaxLvLimit = sPack.GetInt();
		m_NeedItem = sPack.GetInt();
		m_NeedItemNum = sPack.GetInt();
		m_SpellEffType = sPack.GetInt();
		m_UseLua = sPack.GetInt();
		// The string array is read right after m_UseLua and before m_SkillActiveCon; its position,
		// not its content, links it to that flag.
		m_LuaCon = sPack.GetStringAry1();
		m_SkillActiveCon = sPack.GetInt();
		m_SkillActive = sPack.GetIntAry1();
		m_HoldTarget = sPack.GetInt();
		m_DisablePowerSkill = sPack.GetInt();
		m_Target = sPack.GetInt();
		m_HaloSkillArea = sPack.GetIntAry1();
		m_SkillStart = sPack.GetString();
		m_SkillStartSpeed = sPack.GetFloat();
		m_SkillLoop = sPack.GetString();
		m_SkillLoopSpeed = sPack.GetFloat();
		m_SkillAttack = sPack.GetString();
		m_SkillAttackSpeed = sPack.GetFloat();
		m_SkillLoopAttack = sPack.GetString();
		m_SkillLoopAttackSpeed = sPack.GetFloat();
		// Six two-dimensional effect arrays are read here, broken up by single ints such as
		// m_AttackEffectLoop and m_BindTargetEffectLoop, matching the same interleaving in
		// Serialize.
		m_SkillStartEffect = sPack.GetStringAry2();
		m_SkillLoopEffect = sPack.GetStringAry2();
		m_SkillAttackEffect = sPack.GetStringAry2();
		m_AttackEffectLoop = sPack.GetInt();
		m_SkillLoopAttackEffect = sPack.GetStringAry2();
		m_StartBindTargetEffect = sPack.GetStringAry2();
		m_BindTargetEffect = sPack.GetStringAry2();
		m_BindTargetEffectLoop = sPack.GetInt();
		m_SkillLock = sPack.GetInt();
		m_SkillCD = sPack.GetInt();
		m_SingTime = sPack.GetInt();
		m_SingBrackType = sPack.GetIntAry1();
		m_ChanTime = sPack.GetInt();
		m_TotalChanTime = sPack.GetInt();
		m_ChanCount = sPack.GetInt();
		m_ChanBrackType = sPack.GetIntAry1();
		m_FlySpeed = sPack.GetFloat();
		m_Bullet = sPack.GetStringAry2();
		// Although the name suggests a kind, this value is read as a float, and Serialize writes
		// it with PutFloat to keep the two sides aligned.
		m_BulletType = sPack.GetFloat();
		m_FireBulletPos = sPack.GetInt();
		m_FireBulletHight = sPack.GetVector3();
		m_BulletHitTargetPos = sPack.GetInt();
		m_Shake = sPack.GetInt();
		m_NeedHp = sPack.GetInt();
		m_SummonSkill = sPack.GetInt();
		m_SummonPos = sPack.GetVector3();
		m_SummonBornType = sPack.GetInt();
		m_SummonLifeTime = sPack.GetInt();
		m_SummonPosEffect = sPack.GetStringAry2();
		m_CreateAtt = sPack.GetInt();
		m_FireRange = sPack.GetInt();
		m_SaveTaget = sPack.GetInt();
		m_TagSelType = sPack.GetInt();
		m_Value0 = sPack.GetInt();
		m_Value1 = sPack.GetInt();
		m_Value2 = sPack.GetInt();
		m_Value3 = sPack.GetInt();
		// m_Value4 is the only string among the numbered values. It is read with GetString, not
		// GetInt, and it is not localized.
		m_Value4 = sPack.GetString();
		m_Value5 = sPack.GetInt();
		m_EffectID1 = sPack.GetInt();
		m_Probability1 = sPack.GetInt();
		m_EffectID2 = sPack.GetInt();
		m_Probability2 = sPack.GetInt();
		m_EffectID3 = sPack.GetInt();
		m_Probability3 = sPack.GetInt();
		m_SkillTipText = sPack.GetString();
		// Five tip strings in a row are each read and then passed through the language lookup, the
		// same way as m_tip1 and m_SkillName.
		m_SkillTipText = CLanguage.getLanStr(m_SkillTipText);
		m_SkillTipValue = sPack.GetString();
		m_SkillTipValue = CLanguage.getLanStr(m_SkillTipValue);
		m_SkillHitRateTip = sPack.GetString();
		m_SkillHitRateTip = CLanguage.getLanStr(m_SkillHitRateTip);
		m_SkillLingYuTip = sPack.GetString();
		m_SkillLingYuTip = CLanguage.getLanStr(m_SkillLingYuTip);
		m_SkillTriggerTipText = sPack.GetString();
		m_SkillTriggerTipText = CLanguage.getLanStr(m_SkillTriggerTipText);
		m_SkillCameraEffectID = sPack.GetInt();
		m_CloseCamera = sPack.GetVector3();
		m_SlowCamera = sPack.GetIntAry1();
		m_Afterimage = sPack.GetInt();
		// Both afterimage arrays are float arrays and must be read in this order, info before
		// color, to match Serialize.
		m_AfterimageInfo = sPack.GetFloatAry1();
		m_AfterimageColor = sPack.GetFloatAry1();
		// Last value read, so any new field appended to the format goes after this line and after
		// the matching PutInt in Serialize.
		m_ShowSkillName = sPack.GetInt();
	}
	/// <summary>
	/// Writes the same fields as UnSerialize in the same order. The packet is passed by ref, so the
	/// caller's variable refers to the packet written to.
	/// </summary>
	public void Serialize(ref Packet sPack)
	{
		sPack.PutInt(m_SkillID);
		// Strings are written with PutStringNoZeroEnd while UnSerialize reads them with GetString;
		// the two Packet methods must agree on the string layout for a round trip to work.
		sPack.PutStringNoZeroEnd(m_tip1);
		// Writes the current field value, which after UnSerialize is the text from
		// CLanguage.getLanStr rather than the string first read from the packet.
		sPack.PutStringNoZeroEnd(m_SkillName);
		sPack.PutStringNoZeroEnd(m_SkillIcon);
		sPack.PutInt(m_SkillLV);
		sPack.PutStringNoZeroEnd(m_SkillSE1);
		sPack.PutStringNoZeroEnd(m_SkillSE2);
		sPack.PutStringNoZeroEnd(m_SkillSEBindTarget);
		sPack.PutInt(m_AddPower);
		sPack.PutInt(m_PowerSkillBG);
		sPack.PutInt(m_NeedGold);
		sPack.PutInt(m_NeedGoldLv);
		sPack.PutInt(m_NeedEquipLv);
		sPack.PutInt(m_MaxLvLimit);
		sPack.PutInt(m_NeedItem);
		sPack.PutInt(m_NeedItemNum);
		sPack.PutInt(m_SpellEffType);
		sPack.PutInt(m_UseLua);
		// Array fields are handed straight to the Packet writers; how a null array is encoded
		// depends on PutStringAry1, PutIntAry1 and the other array writers.
		sPack.PutStringAry1(m_LuaCon);
		sPack.PutInt(m_SkillActiveCon);
		sPack.PutIntAry1(m_SkillActive);
		sPack.PutInt(m_HoldTarget);
		sPack.PutInt(m_DisablePowerSkill);
		sPack.PutInt(m_Target);
		sPack.PutIntAry1(m_HaloSkillArea);
		sPack.PutStringNoZeroEnd(m_SkillStart);
		sPack.PutFloat(m_SkillStartSpeed);
		sPack.PutStringNoZeroEnd(m_SkillLoop);
		sPack.PutFloat(m_SkillLoopSpeed);
		sPack.PutStringNoZeroEnd(m_SkillAttack);
		sPack.PutFloat(m_SkillAttackSpeed);
		sPack.PutStringNoZeroEnd(m_SkillLoopAttack);
		sPack.PutFloat(m_SkillLoopAttackSpeed);
		sPack.PutStringAry2(m_SkillStartEffect);
		sPack.PutStringAry2(m_SkillLoopEffect);
		sPack.PutStringAry2(m_SkillAttackEffect);
		sPack.PutInt(m_AttackEffectLoop);
		sPack.PutStringAry2(m_SkillLoopAttackEffect);
		sPack.PutStringAry2(m_StartBindTargetEffect);
		sPack.PutStringAry2(m_BindTargetEffect);
		sPack.PutInt(m_BindTargetEffectLoop);
		sPack.PutInt(m_SkillLock);
		sPack.PutInt(m_SkillCD);
		sPack.PutInt(m_SingTime);
		sPack.PutIntAry1(m_SingBrackType);
		sPack.PutInt(m_ChanTime);
		sPack.PutInt(m_TotalChanTime);
		sPack.PutInt(m_ChanCount);
		sPack.PutIntAry1(m_ChanBrackType);
		sPack.PutFloat(m_FlySpeed);
		sPack.PutStringAry2(m_Bullet);
		sPack.PutFloat(m_BulletType);
		sPack.PutInt(m_FireBulletPos);
		// Matches GetVector3 in UnSerialize; x, y and z order is set inside Packet.
		sPack.PutVector3(m_FireBulletHight);
		sPack.PutInt(m_BulletHitTargetPos);
		sPack.PutInt(m_Shake);
		sPack.PutInt(m_NeedHp);
		sPack.PutInt(m_SummonSkill);
		sPack.PutVector3(m_SummonPos);
		sPack.PutInt(m_SummonBornType);
		sPack.PutInt(m_SummonLifeTime);
		sPack.PutStringAry2(m_SummonPosEffect);
		sPack.PutInt(m_CreateAtt);
		sPack.PutInt(m_FireRange);
		sPack.PutInt(m_SaveTaget);
		sPack.PutInt(m_TagSelType);
		sPack.PutInt(m_Value0);
		sPack.PutInt(m_Value1);
		sPack.PutInt(m_Value2);
		sPack.PutInt(m_Value3);
		// Mirrors the string read of m_Value4; writing it with PutInt would misalign every
		// following field.
		sPack.PutStringNoZeroEnd(m_Value4);
		sPack.PutInt(m_Value5);
		sPack.PutInt(m_EffectID1);
		sPack.PutInt(m_Probability1);
		sPack.PutInt(m_EffectID2);
		sPack.PutInt(m_Probability2);
		sPack.PutInt(m_EffectID3);
		sPack.PutInt(m_Probability3);
		// The tip fields go out in the same order they were localized on read: text, value, hit
		// rate, the tip named LingYu, then the trigger text.
		sPack.PutStringNoZeroEnd(m_SkillTipText);
		sPack.PutStringNoZeroEnd(m_SkillTipValue);
		sPack.PutStringNoZeroEnd(m_SkillHitRateTip);
		sPack.PutStringNoZeroEnd(m_SkillLingYuTip);
		sPack.PutStringNoZeroEnd(m_SkillTriggerTipText);
		sPack.PutInt(m_SkillCameraEffectID);
		sPack.PutVector3(m_CloseCamera);
		sPack.PutIntAry1(m_SlowCamera);
		sPack.PutInt(m_Afterimage);
		sPack.PutFloatAry1(m_AfterimageInfo);
		sPack.PutFloatAry1(m_AfterimageColor);
		// Final write, paired with the last read in UnSerialize.
		sPack.PutInt(m_ShowSkillName);
	}
}
