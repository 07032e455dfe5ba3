/*
 * Decodes two fixed-layout binary records from a BinaryReader: a parameter-record header and a set
 * of eight version numbers. Each Read takes the fields in the exact order they sit in the stream,
 * so the statement order inside Read is the wire layout and must not be rearranged. Neither class
 * checks lengths. A short stream makes BinaryReader throw EndOfStreamException partway through,
 * and the properties read before that point have already been overwritten.
 */
using System.Collections.Generic;
using Zaltetec.Monitoring.Utility;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class ST_ALLPARAM_RECORD
    {
        #region 成员字段
        private short m_nWindFieldID;		/** 风场id (风场索引号） */
        private short m_nConvFrom;          /** 换流阀id (为0表示该参数数据非换流阀数据) */
        private short m_nRsv;				/** (保留位，用于4字节对齐) */
        private short m_nAllParamSize;		/** (参数个数，不包含时间信息的4字节) */
        private int m_lDeviceModel;
        private int m_lMntrProtocal;
        /// <summary>
        /// Read fills this with exactly two 32-bit values, and replaces the list on every call
        /// rather than appending to it.
        /// </summary>
        private List<int> m_alTime;		/** 定时参数标定框架 */
        private int m_lFileIdentifyCode;	/** 参数文件标识码，版本升级或参数结构改变时需及时更改，rsv */
        #endregion

        #region 属性
        public short nWindFieldID
        {
            get { return m_nWindFieldID; }
            set { m_nWindFieldID = value; }
        }

        public short nConvFrom
        {
            get { return m_nConvFrom; }
            set { m_nConvFrom = value; }
        }

        public short nRsv
        {
            get { return m_nRsv; }
            set { m_nRsv = value; }
        }

        public short nAllParamSize
        {
            get { return m_nAllParamSize; }
            set { m_nAllParamSize = value; }
        }
        #endregion

        public int lDeviceModel
        {
            get { return m_lDeviceModel; }
            set { m_lDeviceModel = value; }
        }
        public int lMntrProtocal
        {
            get { return m_lMntrProtocal; }
            set { m_lMntrProtocal = value; }
        }
        public List<int> alTime
        {
            get { return m_alTime; }
            set { m_alTime = value; }
        }
        public int lFileIdentifyCode
        {
            get { return m_lFileIdentifyCode; }
            set { m_lFileIdentifyCode = value; }
        }

        /// <summary>
        /// Consumes 28 bytes: four 16-bit fields at offsets 0 to 6, device model at 8, protocol at
        /// 12, the two time values at 16 and 20, and the identify code at 24. BinaryReader reads
        /// little-endian, so the sender must use that byte order with no gaps between fields.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            nWindFieldID = reader.ReadInt16();
            nConvFrom = reader.ReadInt16();
            // The reserved short is still read so that the 32-bit fields after it start at offset
            // 8.
            nRsv = reader.ReadInt16();
            nAllParamSize = reader.ReadInt16();

            lDeviceModel = reader.ReadInt32();
            lMntrProtocal = reader.ReadInt32();

            // A new list on each call means reading the same record twice leaves two time values,
            // not four.
            alTime = new List<int>();

            for (int i = 0; i < 2; i++)
            {
                alTime.Add(reader.ReadInt32());
            }

            lFileIdentifyCode = reader.ReadInt32();
        }
    }

    public class CFG_GET_CLOUDSERVER_RESPONSE : IResponse
    {
        private uint m_ulProtocalVer;		/** (监测数据传输协议版本） */
        private uint m_ulResourceVer;		/** (风场资源文件版本） */
        private uint m_ulCompanylistVer;		/** (公司风场列表文件版本） */
        private uint m_ulWindFieldListVer;    /** (风场信息列表文件版本） */
        private uint m_ulWindTurbineListVer;  /** (风机机型数据文件版本） */
        private uint m_ulUserListVer;			/** (用户列表文件版本） */
        private uint m_ulParamRelationVer;    /** (参数名称对照表文件版本） */
        private uint m_ulAppParamListVer;	/** (显示参数数据文件版本） */

        #region 属性
        public uint ulProtocalVer
        {
            get { return m_ulProtocalVer; }
            set { m_ulProtocalVer = value; }
        }
        public uint ulResourceVer
        {
            get { return m_ulResourceVer; }
            set { m_ulResourceVer = value; }
        }
        public uint ulCompanylistVer
        {
            get { return m_ulCompanylistVer; }
            set { m_ulCompanylistVer = value; }
        }
        public uint ulWindFieldListVer
        {
            get { return m_ulWindFieldListVer; }
            set { m_ulWindFieldListVer = value; }
        }
        public uint ulWindTurbineListVer
        {
            get { return m_ulWindTurbineListVer; }
            set { m_ulWindTurbineListVer = value; }
        }
        public uint ulUserListVer
        {
            get { return m_ulUserListVer; }
            set { m_ulUserListVer = value; }
        }
        public uint ulParamRelationVer
        {
            get { return m_ulParamRelationVer; }
            set { m_ulParamRelationVer = value; }
        }
        public uint ulAppParamListVer
        {
            get { return m_ulAppParamListVer; }
            set { m_ulAppParamListVer = value; }
        }
        #endregion

        /// <summary>
        /// Consumes 32 bytes as eight unsigned 32-bit values in the order below. Swapping any two
        /// lines does not fail; it silently assigns each version to the wrong property.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            ulProtocalVer = reader.ReadUInt32();
            ulResourceVer = reader.ReadUInt32();
            ulCompanylistVer = reader.ReadUInt32();
            ulWindFieldListVer = reader.ReadUInt32();
            ulWindTurbineListVer = reader.ReadUInt32();
            ulUserListVer = reader.ReadUInt32();
            ulParamRelationVer = reader.ReadUInt32();
            ulAppParamListVer = reader.ReadUInt32();
        }
    }
}
