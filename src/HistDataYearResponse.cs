/*
 * Parses a history data reply. HistDataYearResponse reads an 8-byte preamble (time, point count,
 * record count, version) and then RecordNum records. Each record is a HisDataPointYearRecord
 * holding a point-info block followed by exactly 186 Int32 values. The stream carries no
 * per-record length, so the records must be read back to back in this order.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Zaltetec.Monitoring.Utility;

namespace Zaltetec.Monitoring.Client
{
    public class HisDataPointYearRecord : IResponse
    {
        public const int MaxPointCunt = 186;
        private HistDataPointInfo histParamInfo;
        private int[] paramValue;
        /// <summary>
        /// 历史数据点信息
        /// </summary>
        public HistDataPointInfo HistParamInfo { get => histParamInfo; set => histParamInfo = value; }
        /// <summary>
        /// 186个点的历史数据
        /// </summary>
        public int[] ParamValue { get => paramValue; set => paramValue = value; }

        public void Read(BinaryReader reader)
        {
            HistParamInfo = new HistDataPointInfo();
            HistParamInfo.Read(reader);
            // The count is fixed at 186 whatever the stream holds, so each record consumes the
            // info block plus 186 * 4 = 744 bytes.
            ParamValue = new Int32[MaxPointCunt];
            for (int i = 0; i < MaxPointCunt; i++)
            {
                ParamValue[i] = reader.ReadInt32();
            }
        }
    }
    ///<summary>
    ///历史数据应答
    ///</summary>
    public class HistDataYearResponse : IResponse
    {
        /// <summary>
        /// 时间
        /// </summary>
        public Int32 MinTime;
        /// <summary>
        /// 测点个数
        /// </summary>
        public byte ParamPointNum;
        /// <summary>
        /// 记录数
        /// </summary>
        public byte RecordNum;
        /// <summary>
        /// 协议版本号
        /// </summary>
        public UInt16 ProtocalVer;
        /// <summary>
        /// 记录
        /// </summary>
        public List<HisDataPointYearRecord> HistDayRecords;

        public void Read(BinaryReader reader)
        {
            MinTime = reader.ReadInt32();
            ParamPointNum = reader.ReadByte();
            RecordNum = reader.ReadByte();
            ProtocalVer = reader.ReadUInt16();
            HistDayRecords = new List<HisDataPointYearRecord>();
            // The loop count comes from RecordNum alone, a byte, so there are 0 to 255 records.
            // Zero leaves an empty list rather than null.
            for (int i = 0; i < RecordNum; i++)
            {
                HisDataPointYearRecord yearRecord = new HisDataPointYearRecord();
                yearRecord.Read(reader);
                HistDayRecords.Add(yearRecord);
            }
        }
    }
}
