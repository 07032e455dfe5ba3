/*
 * Holds the login reply decoder and several request and configuration types for the monitoring
 * client. The login reply is parsed from a BinaryReader in fixed field order, ending with a
 * 64-byte permission table, a 32-byte UTF-8 user name and a role block. Each request type builds a
 * byte array that begins with the quick-confirm block and appends fixed-width fields with
 * BitConverter. The adapter configuration type reads and writes a fixed 40-byte record through
 * BinaryReader and BinaryWriter, so both directions must keep the same field order.
 */
using System;
using System.Linq;
using System.Text;
using System.IO;
using System.Net;
using Zaltetec.Monitoring.Utility;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 用户登录返回结构体
    /// </summary>
    public class SELTEDOR_LOGIN_USER_INFO_RESPONSE : IResponse
    {
        public byte RetStatus { get; set; }
        public byte ServerType { get; set; }
        public byte cRsv { get; set; }
        public short CompanyID { get; set; }
        public short nWindFieldID { get; set; }
        public short nRsv { get; set; }
        public int UserID { get; set; }
        public QUICKLYCONFIRM_INFO QuicklyConfirminfo { get; set; }
        public int[] UserPermission { get; set; }
        public string aucUserName { get; set; }
        public ST_ROLE_INFO stRoleInfo { get; set; }

        public SELTEDOR_LOGIN_USER_INFO_RESPONSE()
        {
            stRoleInfo = new ST_ROLE_INFO();
        }

        #region IReader 成员

        public void Read(BinaryReader reader)
        {
            byte tmp = reader.ReadByte();
            // The first byte packs two 4-bit values: for 0x21 the low nibble gives RetStatus 1,
            // and the high nibble, shifted down by 4, gives ServerType 2.
            RetStatus = (byte)(tmp & 0x0F);
            ServerType = (byte)((tmp & 0xF0) >> 4);
            cRsv = reader.ReadByte();
            CompanyID = reader.ReadInt16();
            nWindFieldID = reader.ReadInt16();
            nRsv = reader.ReadInt16();
            UserID = reader.ReadInt32();
            QuicklyConfirminfo = new QUICKLYCONFIRM_INFO();
            QuicklyConfirminfo.Read(reader);

            // Always 16 ints, that is 64 bytes, regardless of any other field.
            UserPermission = new int[16];
            for (int i = 0; i < 16; i++)
            {
                UserPermission[i] = reader.ReadInt32();
            }
            // The name occupies a fixed 32-byte field. Replace strips every NUL character, not
            // only trailing padding, so the stored name never contains NUL.
            byte[] tmpBytes = reader.ReadBytes(32);
            String userName = Encoding.UTF8.GetString(tmpBytes);
            aucUserName = userName.Replace("\0", "");

            // stRoleInfo comes from the constructor, so Read fills that instance rather than
            // creating one.
            stRoleInfo.Read(reader);
        }

        #endregion
    }

    #region 其他类型

    public class SELTEDOR_GET_WINDTURBINELIST_REQUEST : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO _stQuicklyConfirmInfo;

        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return _stQuicklyConfirmInfo; }
            set { _stQuicklyConfirmInfo = value; }
        }

        private short _WindFarmID;

        public short WindFarmID
        {
            get { return _WindFarmID; }
            set { _WindFarmID = value; }
        }

        private short _Rsv;

        public short Rsv
        {
            get { return _Rsv; }
            set { _Rsv = value; }
        }
        #region IPost 成员

        public byte[] GetBuffer()
        {
            // Confirm block plus two 2-byte shorts. This class does not create
            // stQuicklyConfirmInfo, so it must be assigned before GetBuffer is called.
            byte[] buff = new byte[QUICKLYCONFIRM_INFO.ObjectSize + 4];
            int index = 0;
            byte[] tmpbuff = stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(tmpbuff, 0, buff, index, tmpbuff.Length);
            index += tmpbuff.Length;
            tmpbuff = BitConverter.GetBytes(WindFarmID);
            Buffer.BlockCopy(tmpbuff, 0, buff, index, tmpbuff.Length);
            index += tmpbuff.Length;
            tmpbuff = BitConverter.GetBytes(Rsv);
            Buffer.BlockCopy(tmpbuff, 0, buff, index, tmpbuff.Length);
            index += tmpbuff.Length;

            return buff;
        }
        #endregion
    }


    public class SELTEDOR_GET_ALLPARAMS_LIST_REQUEST : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO _stQuicklyConfirmInfo;

        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return _stQuicklyConfirmInfo; }
            set { _stQuicklyConfirmInfo = value; }
        }
        private Int32 _lMinTime;
        public Int32 lMinTime
        {
            get { return _lMinTime; }
            set { _lMinTime = value; }
        }

        private Int32 _lMaxTime;
        public Int32 lMaxTime
        {
            get { return _lMaxTime; }
            set { _lMaxTime = value; }
        }

        private short _nWindFieldID;

        public short nWindFieldID
        {
            get { return _nWindFieldID; }
            set { _nWindFieldID = value; }
        }
         
        private short _nConvFrom;
        /// <summary>
        /// 参数来源
        /// </summary>
        public short nConvFrom
        {
            get { return _nConvFrom; }
            set { _nConvFrom = value; }
        }

        /// <summary>
        /// Unless the caller overrides them, the two times, the field ID and the source all go out
        /// as -1, with every bit set.
        /// </summary>
        public SELTEDOR_GET_ALLPARAMS_LIST_REQUEST()
        {
            stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
            lMinTime = -1;
            lMaxTime = -1;
            nWindFieldID = -1;
            nConvFrom = -1;
        }

        #region IPost 成员

        public byte[] GetBuffer()
        {
            // 2 × 4 + 2 × 2 = 12 bytes after the confirm block, written in the order min time, max
            // time, field ID, source.
            byte[] buff = new byte[2 * sizeof(Int32) + 2 * sizeof(short) + QUICKLYCONFIRM_INFO.ObjectSize];
            int index = 0;
            byte[] tmpbuff = stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(tmpbuff, 0, buff, index, tmpbuff.Length);
            index += tmpbuff.Length;
            tmpbuff = BitConverter.GetBytes(this.lMinTime);
            Buffer.BlockCopy(tmpbuff, 0, buff, index, tmpbuff.Length);
            index += tmpbuff.Length;
            tmpbuff = BitConverter.GetBytes(this.lMaxTime);
            Buffer.BlockCopy(tmpbuff, 0, buff, index, tmpbuff.Length);
            index += tmpbuff.Length;

            tmpbuff = BitConverter.GetBytes(nWindFieldID);
            Buffer.BlockCopy(tmpbuff, 0, buff, index, tmpbuff.Length);
            index += tmpbuff.Length;

            tmpbuff = BitConverter.GetBytes(nConvFrom);
            Buffer.BlockCopy(tmpbuff, 0, buff, index, tmpbuff.Length);
            index += tmpbuff.Length;
            return buff;
        }
        #endregion
    }



    public class CFG_GET_CLOUDSERVER_REQUEST : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO _stQuicklyConfirmInfo;

        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return _stQuicklyConfirmInfo; }
            set { _stQuicklyConfirmInfo = value; }
        }

        private int _lRsv;

        public int lRsv
        {
            get { return _lRsv; }
            set { _lRsv = value; }
        }
        #region IPost 成员

        public byte[] GetBuffer()
        {
            // Confirm block followed by the 4-byte lRsv; as above, stQuicklyConfirmInfo must be
            // assigned first.
            byte[] buff = new byte[QUICKLYCONFIRM_INFO.ObjectSize + 4];
            int index = 0;
            byte[] tmpbuff = stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(tmpbuff, 0, buff, index, tmpbuff.Length);
            index += tmpbuff.Length;
            tmpbuff = BitConverter.GetBytes(lRsv);
            Buffer.BlockCopy(tmpbuff, 0, buff, index, tmpbuff.Length);
            index += tmpbuff.Length;
            return buff;
        }
        #endregion
    }

    public class AdapterCfg : IResponse, IRequest
    {
        /// <summary>
        /// Fixed width of the name field on the wire: names are truncated or zero-padded to it when
        /// written.
        /// </summary>
        private const int MaxNameLen = 32;

        private Int16 _ConvID;
        private Int16 _Enable;
        private IPAddress _IPAddr;
        private string _ConvName;

        public Int16 ConvID
        {
            get { return _ConvID; }
            set { _ConvID = value; }
        }        
        public Int16 Enable
        {
            get { return _Enable; }
            set { _Enable = value; }
        }
        public IPAddress IpAddr
        {
            get { return _IPAddr; }
            set { _IPAddr = value; }
        }
        public string ConvName
        {
            get { return _ConvName; }
            set { _ConvName = value; }
        }

        /// <summary>
        /// These defaults let Write run on a fresh instance: IPAddress.None yields 4 bytes of 255
        /// and the empty name yields 32 zero bytes.
        /// </summary>
        public AdapterCfg()
        {
            IpAddr = IPAddress.None;
            ConvName = "";
        }


        #region IOperateStream 成员

        public static int Length
        {
            // 2 + 2 + 4 + 32 = 40 bytes, the size Write produces and Read consumes for an IPv4
            // address.
            get { return 2 + 2 + 4 + MaxNameLen; }
        }

        public void Write(BinaryWriter writer)
        {
            writer.Write(ConvID);
            writer.Write(Enable);
            // An IPv4 address gives 4 bytes. An IPv6 address would give 16 and make the record
            // longer than Length, which Read would not parse back.
            Byte[] buffer = IpAddr.GetAddressBytes();
            writer.Write(buffer);
            buffer = new byte[MaxNameLen];
            // On net10.0 Encoding.Default is UTF-8, whatever the machine's locale.
            Byte[] nameBytes = Encoding.Default.GetBytes(ConvName);
            // Copies at most 32 bytes: a 40-byte encoded name keeps only its first 32, and a
            // shorter one leaves the rest of the buffer as zero padding.
            Buffer.BlockCopy(nameBytes, 0, buffer, 0, Math.Min(buffer.Length, nameBytes.Length));
            writer.Write(buffer, 0, MaxNameLen);
        }

        public void Read(BinaryReader reader)
        {
            ConvID = reader.ReadInt16();
            Enable = reader.ReadInt16();
            Byte[] buffer = reader.ReadBytes(4);
            // A 4-byte array makes IPAddress build an IPv4 address.
            IpAddr = new IPAddress(buffer);
            buffer = reader.ReadBytes(AdapterCfg.MaxNameLen);
            String temp = Encoding.Default.GetString(buffer);
            // Removing NULs undoes the zero padding from Write, so a name without NUL characters
            // and of up to 32 encoded bytes comes back unchanged.
            ConvName = temp.Replace("\0", "");
        }
        #endregion
    }
    #endregion
}
