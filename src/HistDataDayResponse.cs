/*
 * Reads a day-history reply: an 8-byte header (Int32, two bytes, UInt16) followed by RecordNum
 * point records, each read by HisDataPointDayRecord in turn.
 */
namespace Zaltetec.Monitoring.Client
{
    using System.Collections.Generic;
    using System.IO;

    public class HistDataDayResponse : IResponse
    {
        public int MinTime;

        public byte ParamPointNum;

        public byte RecordNum;

        public ushort ProtocalVer;
        

        public List<HisDataPointDayRecord> HistDayRecords;

        public void Read(System.IO.BinaryReader reader)
        {
            this.MinTime = reader.ReadInt32();

            this.ParamPointNum = reader.ReadByte();

            this.RecordNum = reader.ReadByte();

            this.ProtocalVer = reader.ReadUInt16();

            this.HistDayRecords = new List<HisDataPointDayRecord>();
            // RecordNum alone sets the loop count, and ParamPointNum is not used here. A RecordNum
            // of 0 gives an empty list; a RecordNum of 3 consumes 3 × (info size + 576) bytes.
            for (int i = 0; i < this.RecordNum; i++)
            {
                HisDataPointDayRecord dayRecord = new HisDataPointDayRecord();

                dayRecord.Read(reader);

                this.HistDayRecords.Add(dayRecord);
            }
        }
    }
}
