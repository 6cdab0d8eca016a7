/*
 * Growable byte buffer with a single cursor that is used both to write and to read binary
 * messages. size marks the end of valid data and only grows as Put methods write past it; Get
 * methods read at pos and advance it. Values use BitConverter and therefore the machine's byte
 * order, strings are UTF-8, and arrays and strings carry a short length prefix. After writing,
 * call Rewind or Flip before reading the data back.
 */
using System;
using System.Text;
using UnityEngine;

public class Packet
{
    /// <summary>
    /// Upper bound of one megabyte that EnsureCapacity uses when growing.
    /// </summary>
    public const int PACKET_MAX_LEN = 1024 * 1024;				// 包的最大长度
    /// <summary>
    /// Backing array; its length is Capability and may exceed size.
    /// </summary>
    protected byte[] buffer;									// buffer
    protected int pos;											// 位置
    /// <summary>
    /// End of valid data; Put methods raise it to pos when they write past it, and Clear and Flip
    /// reset it.
    /// </summary>
    protected int size;											// 大小

    /// <summary>
    /// 新块1KB
    /// </summary>
    public Packet() 
    {
        pos = 0;
        size = 0;
        buffer = new byte[1024];
    }

    /// <summary>
    /// 新块
    /// </summary>
	/// <param name="length">长度</param>
    public Packet(int length)
    {
        pos = 0;
        size = 0;
        buffer = new byte[length];
    }

    /// <summary>
    /// 深拷贝
    /// </summary>
    /// <param name="pack">被拷贝的Packet</param>
    public Packet(Packet pack)
    {
        pos = 0;

        // The copy is exactly pack.size bytes long, so the source's spare capacity is dropped and
        // its position is not kept.
        buffer = new byte[pack.size];
        Array.Copy(pack.Buffer, 0, buffer, 0, pack.size);

        size = pack.size;
    }

    /// <summary>
    /// 新块数组
    /// </summary>
    /// <param name="bytes">新块数组</param>
    public Packet(byte[] bytes)
    {
        pos = 0;

        // The array is copied, so later changes to bytes do not show in the packet; the whole
        // array counts as data.
        buffer = new byte[bytes.Length];
        Array.Copy(bytes, buffer, bytes.Length);

        size = bytes.Length;
    }

    /// <summary>
    /// 新块
    /// </summary>
    /// <param name="bytes">新块数组</param>
	/// <param name="length">长度</param>
    public Packet(byte[] bytes, int length)
    {
        pos = 0;

        // Only the first length bytes are copied, and all of them are readable.
        buffer = new byte[length];
        Array.Copy(bytes, buffer, length);

        size = length;
    }

    /// <summary>
    /// 新块
    /// </summary>
    /// <param name="bytes">新块数组</param>
	/// <param name="index">索引</param>
	/// <param name="length">长度</param>
    public Packet(byte[] bytes, int index, int length)
    {
        pos = 0;

        buffer = new byte[length];
        Array.Copy(bytes, index, buffer, 0, length);

        size = length;
    }

    /// <summary>
    /// 位置
    /// </summary>
    public int Position
    {
        get { return pos; }
        set { pos = value; }
    }

    /// <summary>
    /// 缓冲区
    /// </summary>
    public byte[] Buffer
    {
        get { return buffer; }
    }

    /// <summary>
    /// 大小
    /// </summary>
    public int Size
    {
        get { return size; }
    }

    /// <summary>
    /// 长度
    /// </summary>
    public int Capability
    {
        // Allocated bytes, not data length; Unpack and CheckLength compare against this rather
        // than Size.
        get { return buffer.Length; }
    }

    /// <summary>
    /// 剩余大小
    /// </summary>
    public int Remaining
    {
        // Valid bytes still unread; negative if Position was moved past Size.
        get { return size - pos; }
    }

    /// <summary>
    /// 清除
    /// </summary>
    public void Clear()
    {
        // Only resets the counters; old bytes stay in the buffer until later writes overwrite
        // them.
        pos = 0;
        size = 0;
    }

    /// <summary>
    /// 是否到达尾部
    /// </summary>
	/// <returns>大小 == 位置 ? true : false;</returns>
    public bool End()
    {
        return (size == pos);
    }

    /// <summary>
    /// Turns a just-written packet into a readable one: the data ends where writing stopped and
    /// reading starts at 0. Example: after PutInt and PutShort on an empty packet pos is 6, so Flip
    /// gives size 6 and pos 0.
    /// </summary>
    public void Flip()
    {
        size = pos;
        pos = 0;
    }

    /// <summary>
    /// 倒回
    /// </summary>
    public void Rewind()
    {
        // Unlike Flip, keeps size, so data written beyond the current position stays readable.
        pos = 0;
    }

    /// <summary>
    /// 基础整理
    /// </summary>
    /// <returns>整理后的拷贝</returns>
    public byte[] GetData()
    {
        // Returns a new array of the first size bytes, independent of later writes.
        byte[] ret = new byte[size];

        Array.Copy(buffer, ret, size);

        return ret;
    }

    /// <summary>
    /// 获取字节
    /// </summary>
	/// <returns>长度为1的数组中已经被拷贝的内容</returns>
    public byte GetByte()
    {
        // Reads are checked against the buffer length only, not size, so reading past the data
        // returns leftover bytes until the array ends.
        byte[] ret = new byte[1];
        Array.Copy(buffer, pos, ret, 0, 1);
        pos += 1;

        return ret[0];
    }

    /// <summary>
    /// 获取整个字节组
    /// </summary>
    /// <param name="dest">目标字节组</param>
	/// <returns>拷贝进dest的整个buffer</returns>
    public byte[] GetBytes(byte[] dest)
    {
        return GetBytes(dest, 0, dest.Length);
    }

    /// <summary>
    /// 获取字节组
    /// </summary>
    /// <param name="dest">目标字节组</param>
	/// <param name="start">起始点</param>
	/// <param name="length">长度</param>
	/// <returns>dest</returns>
    public byte[] GetBytes(byte[] dest, int start, int length)
    {
        // Moves pos by length; dest must have room from start.
        Array.Copy(buffer, pos, dest, start, length);
        pos += length;

        return dest;
    }

    /// <summary>
    /// 获取布尔值
    /// </summary>
	/// <returns>位置数据转换后的布尔值</returns>
    public bool GetBool()
    {
        // Reads one byte; any nonzero byte reads as true.
        bool ret = BitConverter.ToBoolean(buffer, pos);
        pos += 1;

        return ret;
    }

    /// <summary>
    /// 获取短型
    /// </summary>
	/// <returns>位置数据转换后的短型值</returns>
    public short GetShort()
    {
        // Uses BitConverter, so the byte order is the machine's; the writer must use the same
        // order.
        short ret = BitConverter.ToInt16(buffer, pos);
        pos += 2;

        return ret; 
    }

    /// <summary>
    /// 获取整短型
    /// </summary>
	/// <returns>位置数据转换后的整短型值</returns>
	public ushort GetUShort()
    {
        ushort ret = BitConverter.ToUInt16(buffer, pos);
        pos += 2;

        return ret;
    }

    /// <summary>
    /// 获取整型
    /// </summary>
	/// <returns>位置数据转换后的整型值</returns>
    public uint GetUInt()
    {
        uint ret = BitConverter.ToUInt32(buffer, pos);
        pos += 4;

        return ret;
    }

    /// <summary>
    /// 获取整形
    /// </summary>
	/// <returns>位置数据转换后的整型值</returns>
    public int GetInt()
    {
        int ret = BitConverter.ToInt32(buffer, pos);
        pos += 4;

        return ret;
    }

    public int[] GetIntAry1()
    {
        // Layout: a short count, then count four-byte ints, the same layout PutIntAry1 writes.
        short size = GetShort();
        // Checks that count * 4 bytes fit in the buffer after pos before allocating; a negative
        // count throws.
        CheckLength(size, 4);
        int[] ary = new int[size];
        for (int i = 0; i < size; i++)
        {
            ary[i] = GetInt();
        }
        return ary;
    }

    public int[][] GetIntAry2()
    {
        short size = GetShort();
        // Only 2 bytes per row are checked, the minimum that an inner array's count prefix takes.
        CheckLength(size, 2);
        int[][] ary = new int[size][];
        for (int i = 0; i < size; i++)
        {
            ary[i] = GetIntAry1();
        }
        return ary;
    }

    /// <summary>
    /// 获取长整
    /// </summary>
	/// <returns>位置数据转换后的长整值</returns>
    public long GetLong()
    {
        long ret = BitConverter.ToInt64(buffer, pos);
        pos += 8;

        return ret;
    }

    /// <summary>
    /// 获取长整整
    /// </summary>
	/// <returns>位置数据转换后的长整整值</returns>
    public ulong GetULong()
    {
        ulong ret = BitConverter.ToUInt64(buffer, pos);
        pos += 8;

        return ret;
    }

    /// <summary>
    /// 获取浮点型
    /// </summary>
	/// <returns>位置数据转换后的浮点型值</returns>
    public float GetFloat()
    {
        float ret = BitConverter.ToSingle(buffer, pos);
        pos += 4;

        return ret;
    }

    public float[] GetFloatAry1()
    {
        short size = GetShort();
        CheckLength(size, 4);
        float[] ary = new float[size];
        for (int i = 0; i < size; i++)
        {
            ary[i] = GetFloat();
        }
        return ary;
    }

    /// <summary>
    /// 获取双精度浮点
    /// </summary>
	/// <returns>位置数据转换后的双精度浮点值</returns>
	public double GetDouble()
    {
        double ret = BitConverter.ToDouble(buffer, pos);
        pos += 8;

        return ret;
    }

    /// <summary>
    /// 获取字符串
    /// </summary>
	/// <param name="len">长度</param>
	/// <returns>在编码格式为UTF-8下，以pos和len为起始点的编码字符串</returns>
    public string GetString(int len)
    {
        // Reads exactly len UTF-8 bytes with no prefix; a len of 0 returns an empty string without
        // checking the buffer.
        if(len == 0) return string.Empty;
        CheckLength(len, 1);
        string ret = Encoding.UTF8.GetString(buffer, pos, len);
        pos += len;

        return ret;
    }

    public string GetString()
    {
        // The short prefix counts every byte that follows. Text written by PutString includes its
        // terminating zero in that count, so it comes back with a trailing '\0' character; text
        // from PutStringNoZeroEnd comes back unchanged. Example: "ab" from PutString has prefix 3
        // and bytes a, b, 0.
        short len = GetShort();
        if (len == 0) return string.Empty;
        CheckLength(len, 1);
        string ret = Encoding.UTF8.GetString(buffer, pos, len);
        pos += len;

        return ret;
    }

    public string[] GetStringAry1()
    {
        short size = GetShort();
        CheckLength(size, 2);
        // Each element uses the prefixed GetString layout, which PutStringAry1 writes through
        // PutStringNoZeroEnd.
        string[] ary = new string[size];
        for (int i = 0; i < size; i++)
        {
            ary[i] = GetString();
        }
        return ary;
    }

    public string[][] GetStringAry2()
    {
        short size = GetShort();
        // Checks 2 bytes per row, the minimum for each inner count prefix.
        CheckLength(size, 2);
        string[][] ary = new string[size][];
        for (int i = 0; i < size; i++)
        {
            ary[i] = GetStringAry1();
        }
        return ary;
    }

    public string GetString2()
    {
        // Uses the same prefix and decoding as GetString().
        short len = GetShort();
        if (len == 0) return string.Empty;
        CheckLength(len, 1);
        string ret = Encoding.UTF8.GetString(buffer, pos, len);
        pos += len;

        return ret;
    }

    public Vector3 GetVector3()
    {
        // Reads x, y and z in that order, 12 bytes in total, the layout PutVector3 writes.
        Vector3 v3 = new Vector3();
        v3.x = GetFloat();
        v3.y = GetFloat();
        v3.z = GetFloat();
        return v3;
    }

    /// <summary>
    /// 输出字节
    /// </summary>
    /// <param name="value">字节</param>
    public void PutByte(byte value)
    {
        // Each Put grows the buffer first, writes at pos, advances pos and raises size if pos
        // passed it, so writing after Rewind overwrites data in place without shrinking size.
        EnsureCapacity(1);

        byte[] tmp = new byte[] { value };
        Array.Copy(tmp, 0, buffer, pos, tmp.Length);
        pos += 1;

        if (size < pos) size = pos;
    }

    /// <summary>
    /// 输出字节组
    /// </summary>
    /// <param name="values">字节组</param>
    public void PutBytes(byte[] values)
    {
        EnsureCapacity(values.Length);

        Array.Copy(values, 0, buffer, pos, values.Length);
        pos += values.Length;

        if (size < pos) size = pos;
    }

    /// <summary>
    /// 输出布尔
    /// </summary>
    /// <param name="value">布尔值</param>
    public void PutBool(bool value)
    {
        EnsureCapacity(1);

        byte[] tmp = BitConverter.GetBytes(value);
        Array.Copy(tmp, 0, buffer, pos, tmp.Length);
        pos += tmp.Length;

        if (size < pos) size = pos;
    }

    /// <summary>
    /// 输出短型
    /// </summary>
    /// <param name="value">短整数</param>
    public void PutShort(short value)
    {
        EnsureCapacity(2);

        byte[] tmp = BitConverter.GetBytes(value);
        Array.Copy(tmp, 0, buffer, pos, tmp.Length);
        pos += tmp.Length;

        if (size < pos) size = pos;
    }

    /// <summary>
    /// 输出整短
    /// </summary>
    /// <param name="value">整短整数</param>
    public void PutUShort(ushort value)
    {
        EnsureCapacity(2);

        byte[] tmp = BitConverter.GetBytes(value);
        Array.Copy(tmp, 0, buffer, pos, tmp.Length);
        pos += tmp.Length;

        if (size < pos) size = pos;
    }

    /// <summary>
    /// 输出整型
    /// </summary>
    public void PutInt(int value)
    {
        EnsureCapacity(4);

        byte[] tmp = BitConverter.GetBytes(value);
        Array.Copy(tmp, 0, buffer, pos, tmp.Length);
        pos += tmp.Length;

        if (size < pos) size = pos;
    }

    public void PutIntAry1(int[] value)
    {
        // The count is cast to short, so more than 32767 elements do not fit the prefix.
        PutShort((short)value.Length);

        for (int i = 0; i < value.Length; i++)
        {
            PutInt(value[i]);
        }
    }

    public void PutIntAry2(int[][] value)
    {
        PutShort((short)value.Length);

        for (int i = 0; i < value.Length; i++)
        {
            PutIntAry1(value[i]);
        }
    }

    /// <summary>
    /// 输出整型
    /// </summary>
    /// <param name="value">整数</param>
    public void PutUInt(uint value)
    {
        EnsureCapacity(4);

        byte[] tmp = BitConverter.GetBytes(value);
        Array.Copy(tmp, 0, buffer, pos, tmp.Length);
        pos += tmp.Length;

        if (size < pos) size = pos;
    }

    /// <summary>
    /// 输出长整
    /// </summary>
    /// <param name="value">长整数</param>
    public void PutULong(ulong value)
    {
        EnsureCapacity(8);

        byte[] tmp = BitConverter.GetBytes(value);
        Array.Copy(tmp, 0, buffer, pos, tmp.Length);
        pos += tmp.Length;

        if (size < pos) size = pos;
    }

    /// <summary>
    /// 输出浮点型
    /// </summary>
    /// <param name="value">浮点数</param>
    public void PutFloat(float value)
    {
        EnsureCapacity(4);

        byte[] tmp = BitConverter.GetBytes(value);
        Array.Copy(tmp, 0, buffer, pos, tmp.Length);
        pos += tmp.Length;

        if (size < pos) size = pos;
    }

    public void PutFloatAry1(float[] value)
    {
        PutShort((short)value.Length);

        for (int i = 0; i < value.Length; i++)
        {
            PutFloat(value[i]);
        }
    }

    /// <summary>
    /// 输出长整型
    /// </summary>
    /// <param name="value">长整数</param>
    public void PutLong(long value)
    {
        EnsureCapacity(8);

        byte[] tmp = BitConverter.GetBytes(value);
        Array.Copy(tmp, 0, buffer, pos, tmp.Length);
        pos += tmp.Length;

        if (size < pos) size = pos;
    }

    /// <summary>
    /// 输出双精度浮点
    /// </summary>
    /// <param name="value">双精度浮点数</param>
    public void PutDouble(double value)
    {
        EnsureCapacity(8);

        byte[] tmp = BitConverter.GetBytes(value);
        Array.Copy(tmp, 0, buffer, pos, tmp.Length);
        pos += tmp.Length;

        if (size < pos) size = pos;
    }

    /// <summary>
    /// 输出字符串
    /// </summary>
    /// <param name="value">字符串</param>
    public void PutString(string value)
    {
        // A null string is written as an empty one: prefix 1 and a single zero byte.
        if (value == null)
        {
            value = string.Empty;
        }

        // The prefix counts the UTF-8 bytes plus one terminating zero, which comes from the
        // unfilled last byte of ZeroStr. Example: "中" is 3 UTF-8 bytes, so the prefix is 4 and 6
        // bytes are written in all.
        short ZeroEndlen = (short)(Encoding.UTF8.GetByteCount(value) + 1);
        PutShort(ZeroEndlen);

        byte[] ZeroStr = new byte[ZeroEndlen];

        byte[] strbuff = Encoding.UTF8.GetBytes(value);
        strbuff.CopyTo(ZeroStr, 0);

        EnsureCapacity(ZeroStr.Length);
        Array.Copy(ZeroStr, 0, buffer, pos, ZeroStr.Length);
        pos += ZeroStr.Length;

        if (size < pos) size = pos;
    }

    public void PutStringNoZeroEnd(string value)
    {
        if (value == null)
        {
            value = string.Empty;
        }

        // The prefix is the exact UTF-8 byte count with no terminator, so an empty string is just
        // a 0 prefix, which GetString returns as string.Empty.
        short len = (short)Encoding.UTF8.GetByteCount(value);
        PutShort(len);

        byte[] ZeroStr = new byte[len];

        byte[] strbuff = Encoding.UTF8.GetBytes(value);
        strbuff.CopyTo(ZeroStr, 0);

        EnsureCapacity(ZeroStr.Length);
        Array.Copy(ZeroStr, 0, buffer, pos, ZeroStr.Length);
        pos += ZeroStr.Length;

        if (size < pos) size = pos;
    }


    public void PutStringAry1(string[] value)
    {
        PutShort((short)value.Length);

        for (int i = 0; i < value.Length; i++)
        {
            // Elements are written without a terminator, matching what GetStringAry1 reads back.
            PutStringNoZeroEnd(value[i]);
        }
    }

    public void PutStringAry2(string[][] value)
    {
        PutShort((short)value.Length);

        for (int i = 0; i < value.Length; i++)
        {
            PutStringAry1(value[i]);
        }
    }

    public void PutVector3(Vector3 v3)
    {
        PutFloat(v3.x);
        PutFloat(v3.y);
        PutFloat(v3.z);
    }

    void CheckLength(int length, int unitSize)
    {
        // The long cast keeps count * unitSize from overflowing int; the limit is the buffer
        // length after pos, not Remaining.
        if (length < 0 || (long)length * unitSize > buffer.Length - pos)
        {
            throw new ArgumentOutOfRangeException("length");
        }
    }
   
    /// <summary>
    /// 长度保证
    /// </summary>
    /// <param name="increament">增值</param>
    void EnsureCapacity(int increament)
    {
        // With enough room after Position, no reallocation takes place.
        if (Capability - Position >= increament)
        {
            return;
        }

        int dest = Position + increament;
        // The new capacity is the larger of the needed end and double the current capacity.
        // Example: capacity 1024, pos 1020 and 8 more bytes give a needed end of 1028, so the
        // buffer becomes 2048.
        int newCapacity = dest > Capability * 2 ? dest : Capability * 2;
        // Only a needed end above PACKET_MAX_LEN is clamped to PACKET_MAX_LEN, which is then
        // smaller than needed, so the caller's copy throws; doubling alone can still go past the
        // limit.
        newCapacity = dest > PACKET_MAX_LEN ? PACKET_MAX_LEN : newCapacity;

        byte[] newBuffer = new byte[newCapacity];
        // Copies only the first size bytes into the new array.
        Array.Copy(buffer, newBuffer, size);
        buffer = newBuffer;
    }
    
}
