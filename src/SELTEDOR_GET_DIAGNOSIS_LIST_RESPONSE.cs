/*
 * Parses a diagnosis list reply into a list of fixed-size items.
 * SELTEDOR_GET_DIAGNOSIS_LIST_RESPONSE.Read reads four 16-bit values (result, count, size and a
 * reserve), then calls DIAGNOSIS_ITEM.Read once per counted record. Each item consumes exactly 80
 * bytes, so a reply with unRecordNum 5 spans 8 + 5 * 80 = 408 bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_DIAGNOSIS_LIST_RESPONSE : IResponse
    {
        private Int16 m_nRecordResult;
        public Int16 nRecordResult
        {
            get
            {
                return m_nRecordResult;
            }
            set
            {
                m_nRecordResult = value;
            }
        }

        private UInt16 m_unRecordNum;
        public UInt16 unRecordNum
        {
            get
            {
                return m_unRecordNum;
            }
            set
            {
                m_unRecordNum = value;
            }
        }

        private UInt16 m_unRecordSize;
        public UInt16 unRecordSize
        {
            get
            {
                return m_unRecordSize;
            }
            set
            {
                m_unRecordSize = value;
            }
        }

        private Int16 m_nRsv;
        public Int16 nRsv
        {
            get
            {
                return m_nRsv;
            }
            set
            {
                m_nRsv = value;
            }
        }

        private List<DIAGNOSIS_ITEM> m_astRecord;
        public List<DIAGNOSIS_ITEM> astRecord
        {
            get
            {
                return m_astRecord;
            }
            set
            {
                m_astRecord = value;
            }
        }
        public void Read(BinaryReader reader)
        {
            this.nRecordResult = reader.ReadInt16();
            // unRecordNum is unsigned, so the loop below runs anywhere from 0 to 65535 times. A
            // count of 0 leaves astRecord empty but not null.
            this.unRecordNum = reader.ReadUInt16();
            // unRecordSize is stored, but items are read back to back at 80 bytes each, so every
            // record in the stream must be exactly that size for later items to line up.
            this.unRecordSize = reader.ReadUInt16();
            this.nRsv = reader.ReadInt16();
            // A fresh list is made on each Read, so reading again drops the items from any earlier
            // call.
            this.astRecord = new List<DIAGNOSIS_ITEM>();
            for (int i = 0; i < this.unRecordNum; i++)
            {
                DIAGNOSIS_ITEM item = new DIAGNOSIS_ITEM();
                item.Read(reader);
                this.astRecord.Add(item);
            }
        }
    }

    /// <summary>
    /// One 80-byte diagnosis record. Its lists are filled only by Read, so a new item has null
    /// lists until then.
    /// </summary>
    public class DIAGNOSIS_ITEM
    {
        /// <summary>
        /// Offset 0 in an item. lSaveTime follows at offset 4, and both are kept as raw Int32
        /// values with no time conversion.
        /// </summary>
        private Int32 m_lFaultTime;
        public Int32 lFaultTime
        {
            get
            {
                return m_lFaultTime;
            }
            set
            {
                m_lFaultTime = value;
            }
        }

        private Int32 m_lSaveTime;
        public Int32 lSaveTime
        {
            get
            {
                return m_lSaveTime;
            }
            set
            {
                m_lSaveTime = value;
            }
        }

        /// <summary>
        /// nFileType, nWindFieldID, nConvFromID and nHandleFlag are Int16 values at offsets 8, 10,
        /// 12 and 14.
        /// </summary>
        private Int16 m_nFileType;
        public Int16 nFileType
        {
            get
            {
                return m_nFileType;
            }
            set
            {
                m_nFileType = value;
            }
        }

        private Int16 m_nWindFieldID;
        public Int16 nWindFieldID
        {
            get
            {
                return m_nWindFieldID;
            }
            set
            {
                m_nWindFieldID = value;
            }
        }

        private Int16 m_nConvFromID;
        public Int16 nConvFromID
        {
            get
            {
                return m_nConvFromID;
            }
            set
            {
                m_nConvFromID = value;
            }
        }

        private Int16 m_nHandleFlag;
        public Int16 nHandleFlag
        {
            get
            {
                return m_nHandleFlag;
            }
            set
            {
                m_nHandleFlag = value;
            }
        }

        /// <summary>
        /// After Read, this holds exactly four Int16 values, taken from offsets 16 to 23.
        /// </summary>
        private List<Int16> m_nResultDescribeID;
        public List<Int16> nResultDescribeID
        {
            get
            {
                return m_nResultDescribeID;
            }
            set
            {
                m_nResultDescribeID = value;
            }
        }

        /// <summary>
        /// Four Int16 values from offsets 24 to 31.
        /// </summary>
        private List<Int16> m_nSelfEstimate;
        public List<Int16> nSelfEstimate
        {
            get
            {
                return m_nSelfEstimate;
            }
            set
            {
                m_nSelfEstimate = value;
            }
        }

        /// <summary>
        /// Four Int16 values from offsets 32 to 39.
        /// </summary>
        private List<Int16> m_nCharValue;
        public List<Int16> nCharValue
        {
            get
            {
                return m_nCharValue;
            }
            set
            {
                m_nCharValue = value;
            }
        }

        /// <summary>
        /// Three Int32 values from offsets 40 to 51.
        /// </summary>
        private List<Int32> m_lFaultWaveID;
        public List<Int32> lFaultWaveID
        {
            get
            {
                return m_lFaultWaveID;
            }
            set
            {
                m_lFaultWaveID = value;
            }
        }

        /// <summary>
        /// Three Int32 values from offsets 52 to 63.
        /// </summary>
        private List<Int32> m_lResultWaveID;
        public List<Int32> lResultWaveID
        {
            get
            {
                return m_lResultWaveID;
            }
            set
            {
                m_lResultWaveID = value;
            }
        }

        /// <summary>
        /// A single Int32 at offset 64, between the wave ID lists and the reserve values.
        /// </summary>
        private Int32 m_lIdentifyCode;
        public Int32 lIdentifyCode
        {
            get
            {
                return m_lIdentifyCode;
            }
            set
            {
                m_lIdentifyCode = value;
            }
        }

        /// <summary>
        /// Three Int32 values from offsets 68 to 79, the end of the item.
        /// </summary>
        private List<Int32> m_lReserve;
        public List<Int32> lReserve
        {
            get
            {
                return m_lReserve;
            }
            set
            {
                m_lReserve = value;
            }
        }

        /// <summary>
        /// Each item is 4+4 + 2*4 + 2*4 * 3 arrays + 4*3 * 2 arrays + 4 + 4*3 = 80 bytes: 8 + 8
        /// + 24 + 24 + 4 + 12.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            // Fields are read strictly in declaration order, so moving or resizing any read shifts
            // every field after it in this item and in every later item.
            lFaultTime = reader.ReadInt32();
            lSaveTime = reader.ReadInt32();
            nFileType = reader.ReadInt16();
            nWindFieldID = reader.ReadInt16();
            nConvFromID = reader.ReadInt16();
            nHandleFlag = reader.ReadInt16();
            // Each list is rebuilt here, so an item reused for a second Read holds only the new
            // values.
            nResultDescribeID = new List<Int16>();
            // The list lengths 4, 4, 4, 3, 3 and 3 come from these loop bounds, not from the
            // stream.
            for (int i = 0; i < 4; i++)
            {
                Int16 pack = reader.ReadInt16();
                nResultDescribeID.Add(pack);
            }
            nSelfEstimate = new List<Int16>();
            for (int i = 0; i < 4; i++)
            {
                Int16 pack = reader.ReadInt16();
                nSelfEstimate.Add(pack);
            }
            nCharValue = new List<Int16>();
            for (int i = 0; i < 4; i++)
            {
                Int16 pack = reader.ReadInt16();
                nCharValue.Add(pack);
            }
            lFaultWaveID = new List<Int32>();
            for (int i = 0; i < 3; i++)
            {
                Int32 pack = reader.ReadInt32();
                lFaultWaveID.Add(pack);
            }
            lResultWaveID = new List<Int32>();
            for (int i = 0; i < 3; i++)
            {
                Int32 pack = reader.ReadInt32();
                lResultWaveID.Add(pack);
            }
            lIdentifyCode = reader.ReadInt32();
            lReserve = new List<Int32>();
            for (int i = 0; i < 3; i++)
            {
                Int32 pack = reader.ReadInt32();
                lReserve.Add(pack);
            }
        }
    }
}
