/// <summary>
/// Holds one row of a wish-effect table: an effect ID, a rate, an int array and a text note.
/// UnSerialize reads these fields in the same order Serialize writes them. m_bError starts true
/// until SetError clears it.
/// </summary>
public class CData_SpaceMazeWishCfg_Element
{
		///宝物效果编号
		public int m_EffectID;
		///成功概率
		public int m_Rate;
		///宝物效果取值
		public int[] m_Value;
		///说明
		public string m_Info;
		public bool m_bError = true;

		public bool GetError()
		{
				return this.m_bError;
		}

		public void SetError(bool bError)
		{
				this.m_bError = bError;
		}

		public void UnSerialize(Packet sPack)
		{
				this.m_EffectID = sPack.GetInt();
				this.m_Rate = sPack.GetInt();
				this.m_Value = sPack.GetIntAry1();
				this.m_Info = sPack.GetString();
		}

		public void Serialize(ref Packet sPack)
		{
				sPack.PutInt(this.m_EffectID);
				sPack.PutInt(this.m_Rate);
				sPack.PutIntAry1(this.m_Value);
				sPack.PutStringNoZeroEnd(this.m_Info);
		}
}
