/*
 * Parses a fixed-layout system data reply from a BinaryReader into text fields and record lists.
 * GetSysDat.Read reads, in this order, an 8-byte serial, a 16-byte flag, USERTYPE_COUNT
 * ST_UserInfo records, another 16-byte flag, a one-byte count and that many MAC_ADDR records.
 * Every text field is decoded from a fixed-width byte run with all NUL characters removed, so
 * padding disappears from shorter values. With the default count of 4, the fixed part is 365
 * bytes, plus 16 bytes per adapter entry.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class GetSysDat : IResponse
    {
        public static int ALLOW_PASSWORD_VER = 0x02;
        /// <summary>
        /// Read consumes exactly this many ST_UserInfo records of 81 bytes each, so a different
        /// value moves every later field in the stream.
        /// </summary>
        public static int USERTYPE_COUNT = 0x04;
        public static byte DATE_LOCKED = 0xff;
        public static string DEFAULT_VOLUME_SERIALNO = "FFFFFFFF";


        public static string USERID_ADVANCE = "USER_ADVANCE";
        public static string USERID_SERVICE_LOW = "USER_SERVICE_LOW";
        public static string USERID_SERVICE_HIGH = "USER_SERVICE_HIGH";
        public static string USERID_EXPERT = "USER_EXPERT";

        public static string MAC_ADDRESS = "MAC_ADDRESS";		
        public static string ACCREDIT_FILE = "ACCREDIT_FILE";	
        public static string SYSDAT_FILE = "SYSDAT_FILE";		

        private string  m_SerialNo;
        public string SerialNo
        {
            get
            {
                return m_SerialNo;
            }
            set
            {
                m_SerialNo = value;
            }
        }

        private string m_SysdatFileFlag;
        public string SysdatFileFlag
        {
            get
            {
                return m_SysdatFileFlag;
            }
            set
            {
                m_SysdatFileFlag = value;
            }
        }

        private List<ST_UserInfo> m_UserInfo;
        public List<ST_UserInfo> UserInfo
        {
            get
            {
                return m_UserInfo;   //USERTYPE_COUNT=4
            }
            set
            {
                m_UserInfo = value;
            }
        }

        private string m_MacAddrFlag;
        public string MacAddrFlag
        {
            get
            {
                return m_MacAddrFlag;
            }
            set
            {
                m_MacAddrFlag = value;
            }
        }

        private byte m_MacAddrCount;
        public byte MacAddrCount
        {
            get
            {
                return m_MacAddrCount;
            }
            set
            {
                m_MacAddrCount = value;
            }

        }

        private List<MAC_ADDR> m_MacAddr;
        public List<MAC_ADDR> MacAddr
        {
            get
            {
                return m_MacAddr;
            }
            set
            {
                m_MacAddr = value;
            }

        }

        public void Read(BinaryReader reader)
        {
            //1.SerialNo
            byte[] buf = reader.ReadBytes(8);
            // On net10.0 Encoding.Default is UTF-8, whatever the machine's locale.
            string strTemp = System.Text.Encoding.Default.GetString(buf);
            // Replace strips every NUL, not only trailing padding, so any text after an embedded
            // NUL is joined onto the text before it.
            SerialNo = strTemp.Replace("\0", "");

            //2.SysdatFileFlag
            buf = reader.ReadBytes(16);
            // If the stream ends early, ReadBytes returns fewer bytes without throwing, and the
            // short read shows up only later, when a ReadByte hits the end and throws
            // EndOfStreamException.
            strTemp = System.Text.Encoding.Default.GetString(buf);
            SysdatFileFlag = strTemp.Replace("\0", "");

            //3.UserInfo
            this.UserInfo = new List<ST_UserInfo>();
            // Each ST_UserInfo.Read advances the stream by 81 bytes, so four records take 324
            // bytes between the two flags.
            int i = 0;
            while (i < GetSysDat.USERTYPE_COUNT)
            {
                ST_UserInfo userinfo = new ST_UserInfo();
                userinfo.Read(reader);
                this.UserInfo.Add(userinfo);
                i++;
            }
            //4.MacAddrFlag
            buf= reader.ReadBytes(16);
            strTemp = System.Text.Encoding.Default.GetString(buf);
            MacAddrFlag = strTemp.Replace("\0", "");

            //5.MacAddrCount
            MacAddrCount=reader.ReadByte();

            //6.MacAddr
            MacAddr = new List<MAC_ADDR>();
            int j = 0;
            // With a count of 2, this loop consumes 32 bytes, for a total reply of 397 bytes with
            // four user records.
            while (j < MacAddrCount)
            {
                MAC_ADDR mac_addr = new MAC_ADDR();
                mac_addr.Read(reader);
                MacAddr.Add(mac_addr);
                j++;
            }
            

        }

    }

    /// <summary>
    /// One 81-byte user record: 32 bytes of type flag text, 32 of password text, a one-byte enable
    /// value and 16 bytes of date text, read in that order.
    /// </summary>
    public class ST_UserInfo
    {
        private string m_UserTypeFlag;
        public string UserTypeFlag
        {
            get
            {
                return m_UserTypeFlag;
            }
            set
            {
                m_UserTypeFlag = value;
            }
        }

        private string m_Password;
        public string Password
        {
            get
            {
                return m_Password;
            }
            set
            {
                m_Password = value;
            }
        }

        private byte m_PasswordEnable;
        public byte PasswordEnable
        {
            get
            {
                return m_PasswordEnable;
            }
            set
            {
                m_PasswordEnable = value;
            }
        }

        private string m_Date;
        public string Date
        {
            get
            {
                return m_Date;
            }
            set
            {
                m_Date = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            //1.UserTypeFlag
            byte[] buf = reader.ReadBytes(32);
            string strTemp = System.Text.Encoding.Default.GetString(buf);
            UserTypeFlag = strTemp.Replace("\0", "");

            //2.Password
            buf = reader.ReadBytes(32);
            strTemp = System.Text.Encoding.Default.GetString(buf);
            Password = strTemp.Replace("\0", "");

            //3.PasswordEnable
            PasswordEnable = reader.ReadByte();

            //4.Date
            buf = reader.ReadBytes(16);
            // Date stays as text decoded from 16 bytes and is not parsed into a date value.
            strTemp = System.Text.Encoding.Default.GetString(buf);
            Date = strTemp.Replace("\0", "");

        }
    }

    /// <summary>
    /// One adapter entry: 16 bytes decoded as text into AdapterAddress, with NUL characters
    /// removed.
    /// </summary>
    public class MAC_ADDR
    {
        private string m_AdapterAddress;
        public string AdapterAddress
        {
            get
            {
                return m_AdapterAddress;
            }
            set
            {
                m_AdapterAddress = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            //1.AdapterAddress
            byte[] buf = reader.ReadBytes(16);
            string strTemp = System.Text.Encoding.Default.GetString(buf);
            AdapterAddress = strTemp.Replace("\0", "");
        }
    }

}
