/*
 * Defines the structs that map messages to and from bytes. Each struct marked Sequential with
 * Pack=1 has no padding, so Marshal turns it into the exact byte sequence that is sent. Msgheader
 * (15 bytes) comes before every message and can also parse itself from received bytes with
 * UnSerlize. GetChar pads a string's bytes to the 51-byte arrays that UserloginRq's ByValArray
 * fields are sized for. Login_End is the only struct here without a layout attribute.
 */
using System;
using System.Text;
using System.Timers;
using UnityEngine;
using System.Security.Cryptography;
using System.Collections.Generic;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace UnitySystemConf
{
    public class UnityBasePackage
    {
        public UnityBasePackage()
        {
          
        }

        /// <summary>
        /// Encoding.Default depends on the platform, so the bytes per character can vary. The
        /// result is always 51 bytes, zero-filled after the string's bytes, and a string that
        /// encodes to more than 51 bytes makes CopyTo throw.
        /// </summary>
        public byte[] GetChar(string getStr1)
        {
            byte[] getChar = Encoding.Default.GetBytes(getStr1);
            byte[] sendBytes = new byte[51];
            getChar.CopyTo(sendBytes, 0);
            return sendBytes;
        }

        /// <summary>
        /// With Pack=1 the byte offsets are uLength 0, uID 4, uType 8, shDialogID 10, shObjID 12
        /// and uLine 14, and Marshal.SizeOf gives 15.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct Msgheader
        {
            public Msgheader(uint uL, uint uid, ushort uty, short shid, short shob, byte ul)
            {
                uLength = uL;
                uID = uid;
                uType = uty;
                shDialogID = shid;
                shObjID = shob;
                uLine = ul;
            }

            /// <summary>
            /// Reads the fields from iwpos in the same order and widths as the layout, using
            /// BitConverter's machine byte order, so it mirrors StructToBytes on the same platform.
            /// Buffer must hold at least 15 bytes from iwpos.
            /// </summary>
            public void UnSerlize(byte[] Buffer, int iwpos)
            {
                int ipos = iwpos;
                {
                    uint uv1 = BitConverter.ToUInt32(Buffer, ipos);
                    ipos += 4;
                    uLength = uv1;
                }

                {
                    uint uv1 = BitConverter.ToUInt32(Buffer, ipos);
                    ipos += 4;
                    uID = uv1;
                }

                {
                    ushort uv1 = BitConverter.ToUInt16(Buffer, ipos);
                    ipos += 2;
                    uType = uv1;
                }

                {
                    short uv1 = BitConverter.ToInt16(Buffer, ipos);
                    ipos += 2;
                    shDialogID = uv1;
                }

                {
                    short uv1 = BitConverter.ToInt16(Buffer, ipos);
                    ipos += 2;
                    shObjID = uv1;
                }

                {
                    // The single byte is copied through a one-element array, which leaves ipos at
                    // iwpos + 15.
                    byte[] temp = new byte[1];
                    Array.Copy(Buffer, ipos, temp, 0, 1);
                    ipos++;
                    uLine = temp[0];
                }
            }

            public uint uLength;
            public uint uID;
            public ushort uType;
            public Int16 shDialogID;
            public Int16 shObjID;
            public byte uLine;
        }

        //登录账号
        [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UserloginRq
        {
            public UserloginRq(uint mv, byte[] uname, byte[] pwd)
            {
                m_uiClientVersion = mv;
                m_szUserName = uname;
                m_szUserPwd = pwd;
            }

            public uint m_uiClientVersion;

            /// <summary>
            /// With the 4-byte version in front, the marshaled struct is 4 + 51 + 51 = 106 bytes,
            /// and 51 is also the length GetChar returns.
            /// </summary>
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
            public byte[] m_szUserName;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 51)]
            public byte[] m_szUserPwd;

        }
        [Serializable]
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct UserSendEq
        {
            /// <summary>
            /// Each int is cast to byte, which keeps only the low 8 bits: 300 becomes 44. The
            /// marshaled struct is 2 bytes.
            /// </summary>
            public UserSendEq(int id, int index)
            {
                m_ucHeroID = (byte)id;
                m_ucIndex = (byte)index;
            }
            private Byte m_ucHeroID;
            private Byte m_ucIndex;
        }
        [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
        //用户登陆服务器返回的时间
        public struct CSMsgResponseLogin
        {
            /// <summary>
            /// With Pack=1 the layout is 2 + 4 + 15 = 21 bytes, with no gap before m_uiServerTime.
            /// </summary>
            public UInt16 m_usResultID;

            public UInt32 m_uiServerTime;

            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 15)]
            public Byte[] m_UserName;

            /// <summary>
            /// Decodes all 15 bytes, so any zero padding after the name stays in the string as '\0'
            /// characters.
            /// </summary>
            public string getName()
            {
                return Encoding.Default.GetString(m_UserName);
            }
        };

        [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HoreQuality_Req
        {
            private Byte m_ucType;

            private Byte m_ucHeroID;

            /// <summary>
            /// The first argument fills m_ucType, the field declared first, and the second fills
            /// m_ucHeroID, whatever the parameter names say. Both are truncated to their low 8
            /// bits.
            /// </summary>
            public HoreQuality_Req(int id, int index)
            {

                m_ucType = (byte)id;
                m_ucHeroID = (byte)index;
            }

        };

        [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct WorldMap_st
        {
            private Byte m_ucMapType;

            /// <summary>
            /// The int is truncated to its low 8 bits, giving a 1-byte struct.
            /// </summary>
            public WorldMap_st(int id)
            {
                m_ucMapType = (byte)id;
            }

        };

        [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BagLU_Req
        {


            private Byte m_ucHeroID;

            private Byte m_ucGridID;

            public BagLU_Req(int id, int index)
            {

                m_ucHeroID = (byte)id;
                m_ucGridID = (byte)index;
            }

        };

        [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct HeroAwake_Req
        {
            private Byte m_ucHeroID;

            private Byte m_ucAwakeIndex;

            public HeroAwake_Req(int id, int index)
            {
                m_ucHeroID = (byte)id;
                m_ucAwakeIndex = (byte)index;
            }

        };

        /// <summary>
        /// Pack=1 puts item_cout directly after item_id, giving 6 bytes instead of the 8 that
        /// default 4-byte alignment would give.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct BagItems
        {
            public Int16 item_id;
            public int item_cout;
        };

        /// <summary>
        /// Its string and List fields are references, so Marshal can't turn this struct into fixed
        /// wire bytes the way it does the structs above.
        /// </summary>
        public struct Login_End
        {
            public Int16 m_usResultID;//服务器返回的错误
            public Int32 m_uiServerTime;//服务器时间
            public string m_strName;    //角色名
            public Byte m_ucLevel;      //玩家等级
            public Int32 m_uiExp;       //玩家EXP

            public byte m_ucCommandLv;//统帅等级
            public int m_uiCommandExp;//统帅EXP
            //RMB ，钻石####################################
            public Byte m_ucVipLv;    //当前VIP等级
            public Int32 m_uiDamond;    //钻石,RMB
            //游戏币，金币#################################
            public Int32 m_uiGold;      //游戏币ID = 3
            public Byte m_ucFatigue;   //耐力值
            public Int32 m_uiArenaGold;    //竞技场金币
            public int m_uiTowerGold; //千重楼金币

            public int m_uiMedalGold;//军团徽记

            public List<BagItems> m_BagData;
        }; 
        /// <summary>
        /// Holds only a Msgheader, so its packed size is the header's 15 bytes.
        /// </summary>
        [Serializable, StructLayout(LayoutKind.Sequential, Pack = 1)]
        public struct MidStruts
        {
            public Msgheader mhead;
        };
    }
}
