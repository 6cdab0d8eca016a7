/*
 * Extracts a zip archive into a directory named after it, skipping entries whose resolved path
 * would leave that directory, and can delete the archive afterwards.
 */
using System;
using System.IO;
using ICSharpCode.SharpZipLib.Zip;


public class ZipFile
{
	public ZipFile()
	{
	}
	
	public static void CreateZipFile(string strFilePath, string strZipPath)
	{
		
	}
	
	// 解压出来的文件放到与资源包同名的目录里
	// 参数为文件path，是否删除原文件
	public static void UnZipFile(string zipFilePath, bool bRemove = true)
	{	
		if( !File.Exists(zipFilePath) )
		{
			UnityEngine.Debug.Log("找不到资源包：" + zipFilePath);
			return;
		}
		
		// Every ".zip" in the path is removed, so "res/data.zip" extracts into "res/data".
		string strFileDir = zipFilePath.Replace(".zip", string.Empty);
		if (!Directory.Exists(strFileDir))
		{
			Directory.CreateDirectory(strFileDir);
		}
		strFileDir += "/";
		string strBaseFullPath = Path.GetFullPath(strFileDir);
		// The base path ends in a separator, so the prefix check below rejects a sibling such as
		// "res/data2" as well as entries like "../x" that resolve above the target.
		if (!strBaseFullPath.EndsWith(Path.DirectorySeparatorChar.ToString()) &&
			!strBaseFullPath.EndsWith(Path.AltDirectorySeparatorChar.ToString()))
		{
			strBaseFullPath += Path.DirectorySeparatorChar;
		}
		
		ZipInputStream InZs = new ZipInputStream(File.OpenRead(zipFilePath));
		ZipEntry entry;
	
		// 循环解压
		while( (entry = InZs.GetNextEntry()) != null )
		{
			string strTargetFullPath = Path.GetFullPath(strFileDir + entry.Name);
			if (!strTargetFullPath.StartsWith(strBaseFullPath, StringComparison.Ordinal))
			{
				UnityEngine.Debug.Log("资源包条目路径无效：" + entry.Name);
				continue;
			}
			string directoryName = Path.GetDirectoryName(entry.Name);
            string fileName = Path.GetFileName(entry.Name);
			// create directory
			if (directoryName.Length > 0)
			{
				Directory.CreateDirectory(strFileDir + directoryName);
			}

			// create file
			if (fileName != string.Empty)
			{
				FileStream OutZs = File.Create( strFileDir + entry.Name);
				int size = 2048;
				byte[] data = new byte[2048];		
				// Copies in 2048-byte chunks until Read returns 0 at the end of the entry.
				while( true  )
				{
					size = InZs.Read(data, 0, data.Length);
					if (size>0)
						OutZs.Write(data, 0, size);
					else
						break;
				}
				//关闭流
				OutZs.Close();
			}
	        
		}
		InZs.Close();
		
		// 删除文件
		if(bRemove)
		{
			File.Delete(zipFilePath);
		}
	}
}
