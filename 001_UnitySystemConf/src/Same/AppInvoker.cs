namespace Same
{
	/// <summary>
	/// Sends a server call only when the RPC manager exists; otherwise the call is silently
	/// dropped.
	/// </summary>
	internal class AppInvoker
	{
		public static void CallServer(short code, object[] obj)
		{
			if (Mgr.RPC != null)
			{
				Mgr.RPC.CallServer(code, obj);
			}
		}
	}
}
