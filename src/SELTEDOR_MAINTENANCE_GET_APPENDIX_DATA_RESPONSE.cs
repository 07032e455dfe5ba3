/*
 * Parses a maintenance appendix reply: a fixed run of result code, identifiers, submit time and a
 * 32-byte name, then a length-prefixed block of raw appendix bytes. Read takes the fields strictly
 * in wire order and writes each to its property as it goes, so if a size check throws, the earlier
 * properties already hold the new values.
 */
namespace Zaltetec.Monitoring.Client
{
    using System;
    using System.IO;
    using System.Text;

    /// <summary>
    /// Fixed 52-byte preamble, then the 4-byte AppendixSize, then AppendixSize bytes of raw data.
    /// </summary>
    public class SELTEDOR_MAINTENANCE_GET_APPENDIX_DATA_RESPONSE : IResponse
    {
        private short pRecordResult;
        private short pRsv;
        private uint pAppendixIdentifyCode;
        private short pWindFarmID;
        private short pConvID;
        private int pIdentifyCode;
        private int pSubmitTime;
        private string pAppendixName;
        private int pAppendixSize;
        /// <summary>
        /// After a successful Read this holds exactly AppendixSize bytes.
        /// </summary>
        private byte[] pAppendixData;

        public void Read(BinaryReader reader)
        {
            this.RecordResult = reader.ReadInt16();
            this.Rsv = reader.ReadInt16();
            this.ulAppendixIdentifyCode = reader.ReadUInt32();
            this.WindFarmID = reader.ReadInt16();
            this.ConvID = reader.ReadInt16();
            this.IdentifyCode = reader.ReadInt32();
            this.SubmitTime = reader.ReadInt32();
            // The name field always takes 32 bytes; it is decoded as UTF-8 and every NUL character
            // is removed, so a short name padded with zeros comes back without the padding.
            byte[] bytes = reader.ReadBytes(0x20);
            string str = Encoding.UTF8.GetString(bytes);
            this.AppendixName = str.Replace("\0", "");
            this.AppendixSize = reader.ReadInt32();
            // A negative size cannot be a byte count and is rejected before anything is allocated.
            if (this.AppendixSize < 0)
            {
                throw new InvalidDataException("Invalid appendix size.");
            }
            Stream stream = reader.BaseStream;
            // On a seekable stream the size is checked against the bytes left, so a corrupt length
            // fails at once instead of allocating a large array. For example, with Length 100 and
            // Position 56 only 44 bytes remain, and a size of 50 throws EndOfStreamException.
            if (stream.CanSeek && this.AppendixSize > stream.Length - stream.Position)
            {
                throw new EndOfStreamException();
            }
            // On a non-seekable stream there is no check first: the array is allocated, and
            // ReadByte throws EndOfStreamException when the data runs out. A size of 0 gives an
            // empty array.
            this.AppendixData = new byte[this.AppendixSize];
            for (int i = 0; i < this.AppendixSize; i++)
            {
                this.AppendixData[i] = reader.ReadByte();
            }
        }

        public short RecordResult
        {
            get
            {
                return this.pRecordResult;
            }
            set
            {
                this.pRecordResult = value;
            }
        }

        public short Rsv
        {
            get
            {
                return this.pRsv;
            }
            set
            {
                this.pRsv = value;
            }
        }

        public uint ulAppendixIdentifyCode
        {
            get
            {
                return this.pAppendixIdentifyCode;
            }
            set
            {
                this.pAppendixIdentifyCode = value;
            }
        }

        public short WindFarmID
        {
            get
            {
                return this.pWindFarmID;
            }
            set
            {
                this.pWindFarmID = value;
            }
        }

        public short ConvID
        {
            get
            {
                return this.pConvID;
            }
            set
            {
                this.pConvID = value;
            }
        }

        public int IdentifyCode
        {
            get
            {
                return this.pIdentifyCode;
            }
            set
            {
                this.pIdentifyCode = value;
            }
        }

        public int SubmitTime
        {
            get
            {
                return this.pSubmitTime;
            }
            set
            {
                this.pSubmitTime = value;
            }
        }

        public string AppendixName
        {
            get
            {
                return this.pAppendixName;
            }
            set
            {
                this.pAppendixName = value;
            }
        }

        public int AppendixSize
        {
            get
            {
                return this.pAppendixSize;
            }
            set
            {
                this.pAppendixSize = value;
            }
        }

        public byte[] AppendixData
        {
            get
            {
                return this.pAppendixData;
            }
            set
            {
                this.pAppendixData = value;
            }
        }
    }
}
