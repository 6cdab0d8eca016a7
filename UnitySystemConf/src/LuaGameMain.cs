/*
 * Prepares game files on the device and then starts the Lua game script. On Start it checks for a
 * set of marker files in the data path. If any are missing, it copies each file named in files.txt
 * from the app content path, reporting progress through a callback. Either path then reaches
 * OnResourceInited, which builds the script manager, raises the ready callback, runs "game", and
 * calls a Lua function named after this GameObject.
 */
using System;
using System.Collections;
using System.IO;
using UnityEngine;

public class LuaGameMain : MonoBehaviour
{
	public bool bExtractRes;
	public LuaScriptMgr m_uluaMgr;

	public LuaGameMain.OnLuaReadyCallback m_luaReadyCallback;
	public LuaGameMain.OnLuaResLoadProcessCallback m_luaResLoadProcessCallback;

	public delegate void OnLuaReadyCallback();
	public delegate void OnLuaResLoadProcessCallback(string strType, string strLoad);

	private void Awake()
	{
	}

	private void Start()
	{
		this.Init();
	}

	private void Init()
	{
		this.CheckExtractResource();
	}

	public void CheckExtractResource()
	{
		string path = Util.LuaPath();
		// Extraction counts as done only when the Lua folder and all three marker files exist; any
		// one missing triggers a full unpack pass.
		bool bExtracted = Directory.Exists(path) && File.Exists(Util.DataPath + "files.txt") && File.Exists(Util.DataPath + "lua/zzzluaend.lua") && File.Exists(Util.DataPath + "lua/StoryDeduction/zhucheng.lua");
		if (bExtracted)
		{
			base.StartCoroutine(this.OnExtractResComplete());
		}
		else
		{
			base.StartCoroutine(this.OnExtractResource());
		}
	}

	private IEnumerator OnExtractResComplete()
	{
		this.OnResourceInited();
		yield return new WaitForEndOfFrame();
		// Set one frame after OnResourceInited returns, even if the game script failed to load.
		this.bExtractRes = true;
		yield return null;
	}

	private IEnumerator OnExtractResource()
	{
		string dataPath = Util.DataPath;
		string resPath = Util.AppContentPath();
		if (!Directory.Exists(dataPath))
		{
			Directory.CreateDirectory(dataPath);
		}
		string infile = resPath + "/files.txt";
		string outfile = dataPath + "files.txt";
		// The old list is removed so the lines read below come from the copy fetched now.
		if (File.Exists(outfile))
		{
			File.Delete(outfile);
		}
		if (this.m_luaResLoadProcessCallback != null)
		{
			this.m_luaResLoadProcessCallback("Unpacking...", string.Empty);
		}
		WWW www = new WWW(infile);
		yield return www;
		if (www.isDone)
		{
			File.WriteAllBytes(outfile, www.bytes);
		}
		yield return new WaitForEndOfFrame();
		www.Dispose();
		string[] files = File.ReadAllLines(outfile);
		Array.Sort<string>(files);
		string[] array = files;
		int i = 0;
		while (i < array.Length)
		{
			string file = array[i];
			infile = (resPath + file);
			outfile = (dataPath + file);
			// Files already in the data path are skipped, so they are never refreshed from the
			// content path.
			if (!File.Exists(outfile))
			{
				if (this.m_luaResLoadProcessCallback != null)
				{
					this.m_luaResLoadProcessCallback("Unpacking...", file);
				}
				string dir = Path.GetDirectoryName(outfile);
				if (!Directory.Exists(dir))
				{
					Directory.CreateDirectory(dir);
				}
				www = new WWW(infile);
				yield return www;
				if (www.isDone)
				{
					File.WriteAllBytes(outfile, www.bytes);
				}
				yield return new WaitForEndOfFrame();
				www.Dispose();
			}
			i++;
		}
		if (this.m_luaResLoadProcessCallback != null)
		{
			this.m_luaResLoadProcessCallback("Done!", string.Empty);
		}
		yield return new WaitForSeconds(0.1f);
		// Ends on the same completion path as the already-extracted case.
		base.StartCoroutine(this.OnExtractResComplete());
		yield break;
	}

	public void OnResourceInited()
	{
		this.m_uluaMgr = new LuaScriptMgr();
		if (this.m_luaReadyCallback != null)
		{
			this.m_luaReadyCallback();
		}
		// If "game" throws a LuaException, the message is logged and OnInitOK is never called.
		try
		{
			this.m_uluaMgr.DoFile("game");
		}
		catch (LuaInterface.LuaException ex)
		{
			Debug.LogError(ex.Message);
			return;
		}
		this.CallMethod("OnInitOK");
	}

	public object[] ExcuGlobalLuaFunc(string funcname, params object[] args)
	{
		// Returns null until OnResourceInited has created the manager.
		return (this.m_uluaMgr != null) ? this.m_uluaMgr.CallLuaFunction(funcname, args) : null;
	}

	protected object[] CallMethod(string func)
	{
		string name = base.name + "." + func;
		// For example, an object named "LuaGameMain(Clone)" calls "LuaGameMain.OnInitOK".
		name = name.Replace("(Clone)", string.Empty);
		return this.m_uluaMgr.CallLuaFunction(name, new object[0]);
	}
}
