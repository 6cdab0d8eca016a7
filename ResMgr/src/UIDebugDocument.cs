/*
 * Guesses a text file's encoding from a byte-order mark in its first two bytes. The document
 * loader only returns an empty string.
 */
using System;
using System.Text;
using System.IO;
using UnityEngine;


class UIDebugDocument
{
	public static string LoadDocumentFile(string newFilePath)
	{
		return string.Empty;
	}
	
    //通过文件读取来判断文件编码类型
    public static Encoding GetFileEncodeType(string filen)
    {
        FileStream FS = new FileStream(filen, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
        if (FS != null)
        {
            BinaryReader BR = new BinaryReader(FS);
            Byte[] buffer;
            // Only two bytes are read, so UTF-8 is recognised from its EF BB prefix alone.
            buffer = BR.ReadBytes(2);
            BR.Close();
            FS.Close();

            // A file shorter than two bytes falls back to the system default encoding.
            if (buffer.Length < 2)
            {
                return Encoding.Default;
            }

            // FE FF gives big-endian UTF-16 and FF FE gives little-endian UTF-16. Any other pair,
            // including any first byte below EF, gives the default.
            if (buffer[0] >= 0xEF)
            {
                if (buffer[0] == 0xEF && buffer[1] == 0xBB)
                {
                    return Encoding.UTF8;
                }
                else if (buffer[0] == 0xFE && buffer[1] == 0xFF)
                {
                    return Encoding.BigEndianUnicode;
                }
                else if (buffer[0] == 0xFF && buffer[1] == 0xFE)
                {
                    return Encoding.Unicode;
                }
                else
                {
                    return Encoding.Default;
                }
            }
        }
        return Encoding.Default;
    }

}
