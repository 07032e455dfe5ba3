/*
 * Pairs an adapter-configuration request with its reply. The request writes its header plus a
 * 4-byte version. The reply reads the inherited header, a version, two converter counts and a
 * fixed 32-byte name field, then parses ConvNum AdapterCfg entries in sequence, each with its own
 * Read.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic; 

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 获取适配器配置文件结构
    /// </summary>
    public class GetAdapterCfgResponse : MessageBase,  IResponse
    {
        private const int MaxNameLen = 32;
        private UInt32 m_VerSion;
        private Int16 m_MaxConvNum;
        private Int16 m_ConvNum;
        private String m_FieldName;      
        private List<AdapterCfg> m_Adapters;

        public UInt32 VerSion
        { 
            get { return m_VerSion; }
            set { m_VerSion = value; }
        }
        public Int16 MaxConvNum
        {
            get { return m_MaxConvNum; }
            set { m_MaxConvNum = value; }
        }
        public Int16 ConvNum
        {
            get { return m_ConvNum; }
            set { m_ConvNum = value; }
        }

        public String FieldName
        {
            get { return m_FieldName; }
            set { m_FieldName = value; }
        }

        public List<AdapterCfg> Adapters
        {
            get { return m_Adapters; }
            set { m_Adapters = value; }

        }
        #region IResponse 成员

        public void Read(BinaryReader reader)
        {
            Header.Read(reader);

            VerSion = reader.ReadUInt32();
            MaxConvNum = reader.ReadInt16();
            ConvNum = reader.ReadInt16();
            // The name takes exactly MaxNameLen bytes on the wire whatever its text length, so the
            // next field always starts 32 bytes later.
            byte[] bytes = reader.ReadBytes(MaxNameLen);
            // On net10.0 Encoding.Default is UTF-8, whatever the machine's locale.
            String temp = Encoding.Default.GetString(bytes);
            // Removes every NUL character, including any between visible characters, not only
            // trailing padding.
            FieldName = temp.Replace("\0", "");//去掉字符串中的"\0"

            Adapters = new List<AdapterCfg>();
            // The loop count comes from ConvNum, not MaxConvNum; a zero or negative ConvNum gives
            // an empty list.
            for (int i = 0; i < ConvNum; i++)
            {
                AdapterCfg cfg = new AdapterCfg();
                cfg.Read(reader);
                Adapters.Add(cfg);
            }
        }

        #endregion
    } // class GetAdapterCfgResponse

    /// <summary>
    /// 获取适配器配置文件请求结构
    /// </summary>
    public class GetAdapterCfgRequest : MessageBase, IRequest
    {
        private UInt32 m_Version;

        public UInt32 Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }

        /// <summary>
        /// Replaces any header set by the base with a new one tagged as an adapter-config request.
        /// </summary>
        public GetAdapterCfgRequest()
        {
            Header = new MessageHeader();
            Header.IdentifyCode = Identifier;
            Header.MsgType = (ushort)MessageType.GetAdaptorConfigReq;

            // The length covers the header plus the single UInt32 Version that Write adds.
            Header.Len = (ushort)(MessageHeader.HeaderSize + 4);
        }

        public void Write(BinaryWriter writer)
        {
            // The order must agree with the Len set in the constructor: header first, then 4 bytes
            // of Version.
            Header.Write(writer);
            writer.Write(Version);
        }

    }// class GetAdapterCfgRequest
}
