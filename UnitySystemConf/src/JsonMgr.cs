/*
 * Keeps small JSON records in one text file under the persistent path, one line per id in the form
 * id`json, and converts them to and from LitJson data. Init must run first: it sets the file path
 * and creates the folder and an empty file. Writes and removals read the whole file, change the
 * list of lines and write it all back. GetPrefsJsonData reads from PlayerPrefs instead of the
 * file.
 */
using UnityEngine;
using System;
using System.IO;
using LitJson;
using System.Collections.Generic;

class JsonMgr
{
	private static string path = string.Empty;

	private static string fileName = "jsonData.txt";

	private static char splitChar = '`';

	public static void Init()
	{
        path = ResPathMgr.GetLocalPersistentPath(ResPathMgr.JsonPath, fileName);
		CreateFile();
	}


	public static JsonData GetJsonData(string jsonID)
	{
		string jsonString = ReadJsonData(jsonID);
		if (string.IsNullOrEmpty(jsonString))
		{
			return null;
		}

		return JsonMapper.ToObject(jsonString);
	}

    public static JsonData GetPrefsJsonData(string key)
    {
        string jsonString = PlayerPrefs.GetString(key);
        if (string.IsNullOrEmpty(jsonString))
        {
            return null;
        }

        return JsonMapper.ToObject(jsonString);
    }

	// 设置
	public static void SetJsonData(string jsonID, JsonData data)
	{
		
		try
		{
			bool isWrite = false;
			// Every existing line whose id matches is replaced; if none matches, the record is
			// appended.
			string write = jsonID + splitChar + data.ToJson();
			List<string> readList = new List<string>(File.ReadAllLines(path));
			for (int i = 0; i < readList.Count; i++)
			{
				if (readList[i].Split(splitChar)[0] == jsonID)
				{
					readList[i] = write;
					isWrite = true;
				}
			}

			if (!isWrite)
			{
				readList.Add(write);
			}
			
			File.WriteAllLines(path, readList.ToArray());
		}
		catch(System.Exception exc)
		{
			ILog.Warn(exc.Message);
		}
	}

	// 删除
	public static void RemoveJsonData(string jsonID)
	{
		int isIndex = -1;
		List<string> readList = new List<string>(File.ReadAllLines(path));
		for (int i = 0; i < readList.Count; i++)
		{
			if (readList[i].Split(splitChar)[0] == jsonID)
			{
				isIndex = i;
			}
		}

		if(isIndex >= 0)
		{
			readList.RemoveAt(isIndex);
		}

		File.WriteAllLines(path, readList.ToArray());
	}


	/// <summary>
	/// Wraps a plain string as {"value": str} so it can be stored through SetJsonData.
	/// </summary>
	public static JsonData StringToJsonData(string str)
	{
		JsonData jData = new JsonData();
		jData["value"] = str;
		return jData;
	}


	public static string ReadJsonData(string jsonID)
	{
		try
		{
			if (!IsFileExist())
			{
				return string.Empty;
			}

			List<string> readList = new List<string>(File.ReadAllLines(path));
			for (int i = 0; i < readList.Count; i++)
			{
				if (readList[i].Split(splitChar)[0] == jsonID)
				{
					// Returns the text after the first separator of the first line whose id
					// matches. A missing file or id gives an empty string, which GetJsonData turns
					// into null.
					return readList[i].Split(splitChar)[1];
				}
			}
		}
		catch(System.Exception exc)
		{
			ILog.Warn(exc.Message);
		}
		return string.Empty;
	}

	
	private static bool IsFileExist()
	{
		return File.Exists(path);

	}

    private static void CreateFile()
    {
        string dir = path;
        // Removing the file name from the full path leaves its folder.
        dir = dir.Replace(fileName, string.Empty);
        if (!Directory.Exists(dir))
        {
            Directory.CreateDirectory(dir);
        }
        if (!IsFileExist())
        {
            FileStream createFile = File.Create(path);
            createFile.Close();
        }
    }
}
