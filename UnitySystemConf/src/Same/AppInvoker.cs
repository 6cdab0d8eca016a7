	/// <summary>
	/// Sends a call to Mgr.RPC with the code narrowed to short; nothing is sent when RPC is null.
	/// </summary>
	internal class AppInvoker
	{
		public static void CallServer(long code, params object[] obj)
		{
			if (Mgr.RPC != null)
			{
				Mgr.RPC.CallServer((short)code, obj);
			}
		}
	}
