/*
 * Parses an event-record reply. It reads an 8-byte header of count, record size, result and
 * reserved value, then count 12-byte event records, one after another, through
 * CldEventRecord.Read. The result code does not stop reading, and the record size is kept but not
 * used to step through entries.
 */
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client;

public class CldEventRecordDataResponse : IResponse
{
    public ushort RecordNum { get; set; }
    public ushort RecordSize { get; set; }
    public short Result { get; set; }
    public short Rsv { get; set; }

    public List<CldEventRecord> Record;


    public void Read(BinaryReader reader)
    {
        RecordNum = reader.ReadUInt16();
        RecordSize = reader.ReadUInt16();
        Result = reader.ReadInt16();
        Rsv = reader.ReadInt16();

        Record = new List<CldEventRecord>();
        for (int i = 0; i < RecordNum; i++)
        {
            CldEventRecord er = new CldEventRecord();
            er.Read(reader);
            Record.Add(er);
        }

    }
}
public class CldEventRecord : IResponse
{
    // <summary>
    // //故障/告警发生时间,当前发生的事件为0
    // </summary>
    public int EventTime { get; set; }

    // <summary>
    // 故障/告警恢复时间,未恢复事件为0
    // </summary>
    public int EventEndTime { get; set; }

    // <summary>
    // 具体故障/告警代号
    // </summary>
    public short EventCode { get; set; }

    // <summary>
    // 显示: true  不显示: false 
    // </summary>
    public bool Display { get; set; }

    // <summary>
    // 类型: Active，Reactive
    // </summary>
    public byte EventDetail { get; set; }

    // <summary>
    // 设备号
    // </summary>
    public byte InvFrom { get; set; }

    public void Read(BinaryReader reader)
    {
        EventTime = reader.ReadInt32();
        EventEndTime = reader.ReadInt32();
        short eventCode=reader.ReadInt16();
        // The top 15 bits hold the event code and the lowest bit a hide flag. Raw 0x0007 gives
        // code 3 with Display false, and raw 0x0006 gives code 3 with Display true. Masking after
        // promotion to int keeps the code in 0 to 32767.
        EventCode=(short)((eventCode&0xfffe)>>1);
        Display = ((eventCode & 0x1) ==0);
        EventDetail = reader.ReadByte();
        InvFrom = reader.ReadByte();
    }
}
