/*
 * Parses a file-list reply from a BinaryReader. CldFileListResponse reads an 8-byte header, then
 * calls CldFileList.Read once per record, so each entry consumes the next 16 bytes of the stream.
 * Both types read their fields strictly in wire order, so the reader must be positioned at the
 * start of the header.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class CldFileList : IResponse
    {
        public int FileTime { get; set; }

        public int FileSize { get; set; }

        public SByte DevFrom { get; set; }

        public Byte InvFrom { get; set; }

        public UInt16 OscFileType { get; set; }

        public UInt32 FileIdentifyCode { get; set; }

        public void Read(BinaryReader reader)
        {
            FileTime = reader.ReadInt32();

            FileSize = reader.ReadInt32();

            DevFrom = reader.ReadSByte();

            InvFrom = reader.ReadByte();

            OscFileType = reader.ReadUInt16();

            FileIdentifyCode = reader.ReadUInt32();
        }
    }

    public class CldFileListResponse : IResponse
    {
        /// <summary>
        /// 录波文件数
        /// </summary>
        public UInt16 RecordNum;

        /// <summary>
        /// 每条记录的大小
        /// </summary>
        public UInt16 RecordSize;

        /// <summary>
        /// 0：成功    <0 失败错误码
        /// </summary>
        public Int16 ResultCode;

        public Int16 Rsv;

        public List<CldFileList> Record;

        /// <summary>
        /// RecordNum alone decides how many 16-byte entries are read. RecordSize and ResultCode are
        /// stored but not consulted, and a count of 0 yields an empty list rather than null.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            RecordNum = reader.ReadUInt16();

            RecordSize = reader.ReadUInt16();

            ResultCode = reader.ReadInt16();

            Rsv = reader.ReadInt16();

            Record = new List<CldFileList>();
            for (int i = 0; i < RecordNum; i++)
            {
                CldFileList fileList = new CldFileList();
                fileList.Read(reader);
                Record.Add(fileList);
            }
        }
    }

}
