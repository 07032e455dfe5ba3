/*
 * Reads an event-log query reply with no message header. It reads an 8-byte block of record count,
 * record size, result and a reserved word, then parses RecordNum entries one after another with
 * EventRecord.Read into the Record list.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 召唤告警（事件log）响应(带一个列表)
    /// </summary>
    public class EventRecordDataResponse : IResponse
    {
        /// <summary>
        /// Null until Read runs; each Read replaces it with a new list.
        /// </summary>
        public List<EventRecord> Record;
        private UInt16 m_RecordNum;
        /// <summary>记录条数</summary>
        public UInt16 RecordNum
        {
            get { return m_RecordNum; }
            set { m_RecordNum = value; }
        }

        private UInt16 m_RecordSize;
        /// <summary>每条告警记录大小</summary>
        public UInt16 RecordSize
        {
            get { return m_RecordSize; }
            set { m_RecordSize = value; }
        }

        private Int16 m_Result;        
        /// <summary>
        /// 召唤结果
        /// </summary>
        public Int16  Result
        {
            get { return m_Result; }
            set { m_Result = value; }
        }

        private Int16 m_Rsv;
        /// <summary>
        /// 保留
        /// </summary>
        public Int16 Rsv
        {
            get { return m_Rsv; }
            set { m_Rsv = value; }
        }

        public void Read(BinaryReader reader)
        {
            RecordNum = reader.ReadUInt16();
            // Kept for the caller. The loop below advances by what EventRecord.Read consumes (12
            // bytes each), not by this value.
            RecordSize = reader.ReadUInt16();
            Result = reader.ReadInt16();
            Rsv = reader.ReadInt16();
           
            Record = new List<EventRecord>();
            // RecordNum is unsigned, so 0 leaves an empty list, and at most 65535 entries are
            // read.
            for (int i = 0; i < RecordNum; i++)
            {
                EventRecord record = new EventRecord();
                record.Read(reader);
                Record.Add(record); 
            }
        }
    }
}
