using System;

/// <summary>
/// Every request here is empty. No Response callback is ever invoked, and RecordStartPlayRequest
/// always returns 0.
/// </summary>
public class VoiceManager
{
	//玩家语聊状态 
	//0->未开启（关闭麦克风和声音） 
	//1->开启声音（关闭麦克风播放声音 
	//2->开启麦克风（关闭声音播放麦克风）
	//3->全部开启
	//speech 1000+0 
	public static uint m_uiYuLiaoState = 0;

    /// <summary>
    /// 开启录音
    /// </summary>
    /// <param name="filePath"></param>
    public static void RecordStartRequest(string filePath,string ext = "")
	{
	}

	/// <summary>
	/// 关闭录音
	/// </summary>
	/// <param name="Response"></param>
	public static void RecordStopRequest(Action<VoiceRecordStopResp> Response)
	{
	}

	/// <summary>
	/// 开启录音播放
	/// </summary>
	/// <param name="filePath"></param>
	/// <param name="url"></param>
	/// <param name="ext"></param>
	/// <param name="Response"></param>
	/// <returns></returns>
	public static int RecordStartPlayRequest(string filePath, string url, string ext, Action<VoiceRecordFinishPlayResp> Response)
	{
		return 0;
	}
}

public class VoiceRecordStopResp
{
	public uint time;
	public string strfilepath;
	public string ext;
}

public class VoiceRecordFinishPlayResp
{
	//0成功；其它失败没有文件
	public uint result;
	public string describe;
	public string ext;
}
