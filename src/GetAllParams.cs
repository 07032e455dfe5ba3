/*
 * Decodes two binary records from a BinaryReader: a parameter-data result that reads its record
 * header and then as many raw bytes as that header announces, and a fixed-layout data header whose
 * fields are filled in wire order. No tag, size or version is checked against expected values
 * here, so callers get whatever the stream holds. Each Read advances the shared reader. The caller
 * must therefore place the reader at the record's first byte, and the next read starts right after
 * the last field consumed.
 */
using System;
using System.Text;
using Zaltetec.Monitoring.Utility;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    //首先定义的是获取参数的应答数据结构
    public class SELTEDOR_GET_ALLPARAMS_DATA_RESULTS : IResponse
    {
        /// <summary>
        /// Creates the header up front so Read can fill it in place; if stParamHeader is set to
        /// null before Read, the call in Read throws.
        /// </summary>
        public SELTEDOR_GET_ALLPARAMS_DATA_RESULTS()
        {
            this.stParamHeader = new ST_ALLPARAM_RECORD();
        }
        private ST_ALLPARAM_RECORD paramHeader;
        public ST_ALLPARAM_RECORD stParamHeader
        {
            get { return paramHeader; }
            set { paramHeader = value; }
        }

        /// <summary>
        /// Raw parameter bytes that follow the header, kept uninterpreted; null until Read runs.
        /// </summary>
        private byte[] buffer;
        public byte[] acData
        {
            get { return buffer; }
            set { buffer = value; }
        }

        public void Read(BinaryReader reader)
        {
            // The header must be read first because its nAllParamSize decides how many of the
            // following bytes belong to acData.
            this.stParamHeader.Read(reader);
            // BinaryReader.ReadBytes returns a shorter array instead of throwing when the stream
            // ends early, so acData.Length can be less than nAllParamSize.
            this.acData = reader.ReadBytes(this.stParamHeader.nAllParamSize);
        }
    }

    /// <summary>
    /// Fixed-layout data header whose fields are set only by Read, so a new instance holds nulls
    /// and zeros until Read is called.
    /// </summary>
    public class ST_DATA_HEAD_INFO
    {
        /// <summary>
        /// 文件开始两字节的标识
        /// </summary>
        private Byte[] FileTag;
        public Byte[] aucFileTag
        {
            get { return FileTag; }
            set { FileTag = value; }
        }

        private Byte[] FileType;
        public Byte[] aucFileType
        {
            get { return FileType; }
            set { FileType = value; }
        }

        private Byte fileType;
        public Byte ucFileType
        {
            get { return fileType; }
            set { fileType = value; }
        }

        private UInt16 FileHeadSize;
        public UInt16 unFileHeadSize
        {
            get { return FileHeadSize; }
            set { FileHeadSize = value; }
        }

        private UInt16 FileHeadVer;
        public UInt16 unFileHeadVer
        {
            get { return FileHeadVer; }
            set { FileHeadVer = value; }
        }

        private Int32[] Time;
        public Int32[] alTime
        {
            get { return Time; }
            set { Time = value; }
        }

        private Int16 WindFieldID;
        public Int16 nWindFieldID
        {
            get { return WindFieldID; }
            set { WindFieldID = value; }
        }

        private Int16 ConvID;
        public Int16 nConvID
        {
            get { return ConvID; }
            set { ConvID = value; }
        }

        private Byte DevID;
        public Byte ucDevID
        {
            get { return DevID; }
            set { DevID = value; }
        }

        private Byte[] Rsv;
        public Byte[] aucRsv
        {
            get { return Rsv; }
            set { Rsv = value; }
        }

        private String DeviceSerialNo;
        public String aucDeviceSerialNo
        {
            get { return DeviceSerialNo; }
            set { DeviceSerialNo = value; }
        }

        private Int32 ConvModel;
        public Int32 lConvModel
        {
            get { return ConvModel; }
            set { ConvModel = value; }
        }

        private Int32 MntrProtocal;
        public Int32 lMntrProtocal
        {
            get { return MntrProtocal; }
            set { MntrProtocal = value; }
        }

        private Byte Deflate;
        public Byte ucDeflate
        {
            get { return Deflate; }
            set { Deflate = value; }
        }

        private Byte Secret;
        public Byte ucSecret
        {
            get { return Secret; }
            set { Secret = value; }
        }

        private Byte[] Rsv1;
        public Byte[] aucRsv1
        {
            get { return Rsv1; }
            set { Rsv1 = value; }
        }
        /// <summary>
        /// 压缩前的数据量大小
        /// </summary>
        private UInt32 BeforDefalteDataSize;
        public UInt32 ulBeforDefalteDataSize
        {
            get { return BeforDefalteDataSize; }
            set { BeforDefalteDataSize = value; }
        }
        /// <summary>
        /// 压缩后的数据量大小
        /// </summary>
        private UInt32 AlfterDefalteDataSize;
        public UInt32 ulAlfterDefalteDataSize
        {
            get { return AlfterDefalteDataSize; }
            set { AlfterDefalteDataSize = value; }
        }

        /// <summary>
        /// The fixed header is 79 bytes: 2 tag + 9 type + 1 type + 2 head size + 2 version + 8 time
        /// + 2 wind field + 2 converter + 1 device + 2 reserved + 20 serial + 4 model + 4 protocol
        /// + 1 deflate + 1 secret + 10 reserved + 4 + 4 sizes. Any change to a width shifts every
        /// field after it.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            // 组合应用程序文件标识
            this.aucFileTag = reader.ReadBytes(2); 
            this.aucFileType = reader.ReadBytes(9);
            this.ucFileType = reader.ReadByte();
            // BinaryReader reads multi-byte integers little-endian, so the bytes 0x10 0x00 are
            // read as 16.
            this.unFileHeadSize = reader.ReadUInt16();
            this.unFileHeadVer = reader.ReadUInt16();
            // Two consecutive 32-bit values, 8 bytes in total, stored in the order they are read.
            this.alTime = new Int32[2];
            for (int i = 0; i < 2; i++)
            {
                this.alTime[i] = reader.ReadInt32();
            }

            this.nWindFieldID = reader.ReadInt16();
            this.nConvID = reader.ReadInt16();
            this.ucDevID = reader.ReadByte();
            this.aucRsv = reader.ReadBytes(2);
            Byte[] bTemp = reader.ReadBytes(20);
            // The 20-byte serial slot is decoded as UTF-8, and then every NUL character is
            // removed, not only trailing ones. A slot holding "AB" followed by 18 zero bytes
            // becomes the two-character string "AB".
            this.aucDeviceSerialNo = System.Text.Encoding.UTF8.GetString(bTemp);
            this.aucDeviceSerialNo = this.aucDeviceSerialNo.Replace("\0", "");
            this.lConvModel = reader.ReadInt32();
            this.lMntrProtocal = reader.ReadInt32();
            this.ucDeflate = reader.ReadByte();
            this.ucSecret = reader.ReadByte();
            this.aucRsv1 = reader.ReadBytes(10);
            // These two sizes are only stored; nothing here decompresses data or checks the sizes
            // against each other or against ucDeflate.
            this.ulBeforDefalteDataSize = reader.ReadUInt32();
            this.ulAlfterDefalteDataSize = reader.ReadUInt32();
        }
    };
}
