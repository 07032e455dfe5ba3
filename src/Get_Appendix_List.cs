/*
 * Decodes the reply to an appendix-list query from a BinaryReader into a fixed header plus a list
 * of appendix entries. SELTEDOR_MAINTENANCE_GET_APPENDIX_LIST_RESPONSE.Read first reads a 16-byte
 * header. It then calls CldMaintainAppendixListItem.Read once per announced record, so each entry
 * consumes its 44 bytes straight after the previous one. Both readers expect the stream to be
 * positioned at the start of their data, and they keep no state beyond their own properties.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Zaltetec.Monitoring.Utility;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 客户端响应数据
    /// </summary>
    public class CldMaintainAppendixListItem : IResponse
    {
        //附加纪录标识，需要保证大于0
        uint appendixIdentifyCode;

        //附加数据字节数
        int appendixSize;

        //上报附件的时间
        int submitTime;

        //附件名字
        string appendixName;

        public uint AppendixIdentifyCode
        {
            get { return appendixIdentifyCode; }
            set { appendixIdentifyCode = value; }
        }

        public int AppendixSize
        {
            get { return appendixSize; }
            set { appendixSize = value; }
        }

        public int SubmitTime
        {
            get { return submitTime; }
            set { submitTime = value; }
        }

        public string AppendixName
        {
            get { return appendixName; }
            set { appendixName = value; }
        }

        /// <summary>
        /// Reads one 44-byte entry: three 4-byte integers followed by a 32-byte UTF-8 name field.
        /// Nothing in the stream marks where fields begin or end, so this order must match the
        /// sender's layout exactly.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            this.AppendixIdentifyCode = reader.ReadUInt32();
            this.AppendixSize = reader.ReadInt32();
            this.SubmitTime = reader.ReadInt32();

            byte[] nameBuffer = reader.ReadBytes(32);
            string name = UTF8Encoding.UTF8.GetString(nameBuffer);
            // Every NUL character is removed, not only the trailing padding, so the name becomes
            // whatever non-NUL text remains in the 32-byte field.
            this.AppendixName = name.Replace("\0", "");
        }
    }

    /// <summary>
    /// 客户端请求附件列表响应数据
    /// </summary>
    public class SELTEDOR_MAINTENANCE_GET_APPENDIX_LIST_RESPONSE : IResponse
    {
        //查询附加记录的结果： -1 查询参数无效 或 -2找不到数据库连接 或-3执行存储过程出错4包长度错误等≥0执行查询操作的结果（查询附加记录的个数）
        short recordResult;

        //数据记录数，注意最大数目
        ushort recordNum;

        //数据项标识
        uint typeIdentifyCode;
        //风场唯一标识
        short windFarmID;
        //通道唯一标识
        short convID;
        //工单流水
        int identifyCode;
        //附件列表
        List<CldMaintainAppendixListItem> items;

        public short RecordResult
        {
            get { return recordResult; }
            set { recordResult = value; }
        }

        public ushort RecordNum
        {
            get { return recordNum; }
            set { recordNum = value; }
        }

        public uint TypeIdentifyCode
        {
            get { return typeIdentifyCode; }
            set { typeIdentifyCode = value; }
        }

        public short WindFarmID
        {
            get { return windFarmID; }
            set { windFarmID = value; }
        }

        public short ConvID
        {
            get { return convID; }
            set { convID = value; }
        }

        public int IdentifyCode
        {
            get { return identifyCode; }
            set { identifyCode = value; }
        }

        public List<CldMaintainAppendixListItem> Items
        {
            get { return items; }
            set { items = value; }
        }

        /// <summary>
        /// The header is 2+2+4+2+2+4 = 16 bytes, and RecordNum alone decides how many entries
        /// follow, whatever RecordResult says. For RecordNum = 3 the whole body is 16 + 3 × 44 =
        /// 148 bytes. If the stream is too short, the integer reads throw EndOfStreamException.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            this.RecordResult = reader.ReadInt16();
            this.RecordNum = reader.ReadUInt16();
            this.TypeIdentifyCode = reader.ReadUInt32();
            this.WindFarmID = reader.ReadInt16();
            this.ConvID = reader.ReadInt16();
            this.IdentifyCode = reader.ReadInt32();

            // A new list is created on every call, so reading again replaces the earlier items
            // rather than appending to them.
            this.Items = new List<CldMaintainAppendixListItem>();
            for (int i = 0; i < this.RecordNum; i++)
            {
                CldMaintainAppendixListItem item = new CldMaintainAppendixListItem();
                item.Read(reader);
                this.Items.Add(item);
            }
        }
    }
}
