using UnityEngine;

/// <summary>
///ui所有预制体脚本基类
/// </summary>
public class UIScriptInfo:MonoBehaviour
{
    //子类必须实现，来初始化界面GUI元素
	public virtual void InitView()
	{

	}
}
