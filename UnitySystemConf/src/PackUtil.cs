/*
 * Converts between boxed values and Packet bytes by matching the runtime type against a fixed
 * list: the primitive numbers, bool, string, Wrapper subclasses and arrays of any of these. Unpack
 * and Pack mirror each other, so values must be read back in the same order and with the same
 * types they were written. CreatePacket writes an argument list into a fresh Packet and rewinds it
 * for reading.
 */
using System;
using UnityEngine;
internal class PackUtil
{
    public PackUtil()
    {
    }

    /// <summary>
    /// Type checks are exact matches, so an enum or ulong, for example, falls through to the
    /// exception.
    /// </summary>
    public static object Unpack(Type type, Packet pack)
    {
        if (type == typeof(byte))
        {
            return pack.GetByte();
        }
        else if (type == typeof(short))
        {
            return pack.GetShort();
        }
        else if (type == typeof(ushort))
        {
            return pack.GetUShort();
        }
        else if (type == typeof(uint))
        {
            return pack.GetUInt();
        }
        else if (type == typeof(int))
        {
            return pack.GetInt();
        }
        else if (type == typeof(long))
        {
            return pack.GetLong();
        }
        else if (type == typeof(bool))
        {
            return pack.GetBool();
        }
        else if (type == typeof(float))
        {
            return pack.GetFloat();
        }
        else if (type == typeof(double))
        {
            return pack.GetDouble();
        }
        else if (type == typeof(string))
        {
            return pack.GetString();
        }
        else if (type.IsSubclassOf(typeof(Wrapper)))
        {
            // The Wrapper subclass needs a public parameterless constructor so that Activator can
            // build it before it reads its own fields.
            Wrapper wrapper = Activator.CreateInstance(type) as Wrapper;
            wrapper.UnSerialize(pack);
            return wrapper;
        }
        else if (type.IsArray)
        {
            // Arrays arrive as a short element count followed by the elements; the count is
            // rejected when negative or larger than the buffer bytes after Position, measured
            // against Capability and not Size.
            short len = pack.GetShort();
            if (len < 0 || len > pack.Capability - pack.Position)
            {
                throw new Exception("invalid packet array length: " + len);
            }
            Type itemType = type.GetElementType();
            Array rets = Array.CreateInstance(itemType, len);
            for (int i = 0; i < rets.Length; i++)
            {
                // Each element goes through the same dispatch, so arrays of arrays and of Wrappers
                // are read the same way.
                rets.SetValue(Unpack(itemType, pack), i);
            }
            return rets;
        }
        else
        {
            throw new Exception("invalid packet argument type: " + type);
        }
    }

    /// <summary>
    /// Reads one message of type T, as Unpack(typeof(T), pack) does.
    /// </summary>
    public static T Unpack<T>(Packet pack) where T : Wrapper
    {
        return (T)Unpack(typeof(T), pack);
    }

    public static void Pack(Packet pack, object arg)
    {
        // arg must not be null, because GetType would throw.
        Type type = arg.GetType();
        if (type == typeof(byte))
        {
            pack.PutByte((byte)arg);
        }
        else if (type == typeof(short))
        {
            pack.PutShort((short)arg);
        }
        else if (type == typeof(ushort))
        {
            pack.PutUShort((ushort)arg);
        }
        else if (type == typeof(int))
        {
            pack.PutInt((int)arg);
        }
        else if (type == typeof(uint))
        {
            pack.PutUInt((uint)arg);
        }
        else if (type == typeof(long))
        {
            pack.PutLong((long)arg);
        }
        else if (type == typeof(bool))
        {
            pack.PutBool((bool)arg);
        }
        else if (type == typeof(float))
        {
            pack.PutFloat((float)arg);
        }
        else if (type == typeof(double))
        {
            pack.PutDouble((double)arg);
        }
        else if (type == typeof(string))
        {
            pack.PutString((string)arg);
        }
        else if (type.IsSubclassOf(typeof(Wrapper)))
        {
            Wrapper wrapper = arg as Wrapper;
            wrapper.Serialize(pack);
        }
        else if (type.IsArray)
        {
            Array array = arg as Array;
            if (array == null)
            {
                pack.PutShort(0);
            }
            else
            {
                // The count is cast to short, so arrays must hold at most 32767 elements to
                // round-trip; 40000 would be written as -25536, which Unpack rejects.
                pack.PutShort((short)array.Length);
                for (int i = 0; i < array.Length; i++)
                {
                    Pack(pack, array.GetValue(i));
                }
            }
        }
        else
        {
            throw new Exception("invalid packet argument type: " + type);
        }
    }

    /// <summary>
    /// Only the non-null args are written, in order, with no marker for skipped nulls, so a reader
    /// sees the following value in their place.
    /// </summary>
    public static Packet CreatePacket(short code, object[] args)
    {
        Packet pack = new Packet();

        if (args != null)
        {
            for (int i = 0; i < args.Length; ++i)
            {
                if (null == args[i])
                {
                    continue;
                }
                PackUtil.Pack(pack, args[i]);
            }
        }

        // Position goes back to 0 while Size keeps the written length, so the packet can be read
        // from the start.
        pack.Rewind();

        return pack;
    }
}
