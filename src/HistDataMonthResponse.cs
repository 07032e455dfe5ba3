/*
 * Reads a monthly history reply. An 8-byte header (4-byte MinTime, two count bytes, 2-byte
 * version) is followed by RecordNum HisDataPointMonthRecord entries read back to back.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class HistDataMonthResponse : IResponse
    {
        /// <summary>
        /// 读取的最小时间或CodedValue
        /// </summary>
        public Int32 MinTime;

        /// <summary>
        /// 历史点个数，历史点由协议的特征值域定义
        /// </summary>
        public Byte ParamPointNum;

        /// <summary>
        /// HistDayRecords个数
        /// </summary>
        public Byte RecordNum;

        /// <summary>
        /// 协议版本，见保护监测协议设计6.10，大于等于1
        /// </summary>
        public UInt16 ProtocalVer;

        public List<HisDataPointMonthRecord> HistDayRecords;

        /// <summary>
        /// Only RecordNum drives the loop, so at most 255 records are read. ParamPointNum is not
        /// used here because each record always reads all 124 value slots, and ProtocalVer is
        /// stored without any check.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            MinTime = reader.ReadInt32();
            ParamPointNum = reader.ReadByte();
            RecordNum = reader.ReadByte();
            ProtocalVer = reader.ReadUInt16();
            HistDayRecords = new List<HisDataPointMonthRecord>();
            for (int i = 0; i < RecordNum; i++)
            {
                HisDataPointMonthRecord item = new HisDataPointMonthRecord();
                item.Read(reader);
                HistDayRecords.Add(item);
            }
        }
    }

}
