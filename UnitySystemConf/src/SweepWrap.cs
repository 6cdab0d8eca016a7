/// <summary>
/// Reads a 32-bit pass id, then a 16-bit count and that many SweepAwardWrap entries, each consuming
/// its own part of the packet in order.
/// </summary>
public class SweepWrap : Wrapper
{
	public int m_uiPassID;
	public SweepAwardWrap[] sweepAward;
	
	public override void Serialize(Packet pack)
	{
	}
	
	public override void UnSerialize(Packet pack)
	{
		m_uiPassID = pack.GetInt();
		sweepAward = new SweepAwardWrap[pack.GetShort()];
		for (int i = 0; i < this.sweepAward.Length; i++)
		{
			SweepAwardWrap sweepAwardWrap = new SweepAwardWrap();
			sweepAwardWrap.UnSerialize(pack);
			this.sweepAward[i] = sweepAwardWrap;
		}
	}
}
