/*
 * Decodes a fault-statistics reply made of a fixed eight-byte header of four 16-bit fields,
 * followed by as many fixed-size statistics records as the header's unsigned count says. Each
 * record reads itself from the same BinaryReader, so the stream position after one record is where
 * the next begins.
 */
using System.Collections.Generic;
using System.IO;
using Zaltetec.Monitoring.Utility;

namespace Zaltetec.Monitoring.Client
{
    public class FAULTSTATISTICS_INFO : IResponse
    {
        private short _nEventCode;

        public short nEventCode
        {
            get { return _nEventCode; }
            set { _nEventCode = value; }
        }
        private short _nConvID;

        public short nConvID
        {
            get { return _nConvID; }
            set { _nConvID = value; }
        }
        private sbyte _cDevID;

        public sbyte cDevID
        {
            get { return _cDevID; }
            set { _cDevID = value; }
        }
        private sbyte[] _acRsv;

        public sbyte[] acRsv
        {
            get { return _acRsv; }
            set { _acRsv = value; }
        }
        private int _lTotalNum;

        public int lTotalNum
        {
            get { return _lTotalNum; }
            set { _lTotalNum = value; }
        }


        /// <summary>
        /// Consumes 2 + 2 + 1 + 3 + 4 = 12 bytes, so lTotalNum lands at offset 8 within the record.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            nEventCode = reader.ReadInt16();
            nConvID = reader.ReadInt16();
            cDevID = reader.ReadSByte();
            // The reserved bytes are read one at a time into a fresh array, keeping them in the
            // record rather than skipping them.
            acRsv = new sbyte[3];
            for (int i = 0; i < 3; i++)
            {
                acRsv[i] = reader.ReadSByte();
            }
            lTotalNum = reader.ReadInt32();  
        }
    }

    public class SELTEDOR_GET_FAULTSTATISTICSDATA_RESPONSE : IResponse
    {
        private short _nWindFieldID;
        public short nWindFieldID
        {
            get { return _nWindFieldID; }
            set { _nWindFieldID = value; }
        }

        private short _nRecordResult;
        public short nRecordResult
        {
            get { return _nRecordResult; }
            set { _nRecordResult = value; }
        }

        private short _nRecordSize;
        public short nRecordSize
        {
            get { return _nRecordSize; }
            set { _nRecordSize = value; }
        }

        private ushort _unRecordNum;
        public ushort unRecordNum
        {
            get { return _unRecordNum; }
            set { _unRecordNum = value; }
        }

        private List<FAULTSTATISTICS_INFO> _stFaultStatisticsInfo;
        public List<FAULTSTATISTICS_INFO> stFaultStatisticsInfo
        {
            get { return _stFaultStatisticsInfo; }
            set { _stFaultStatisticsInfo = value; }
        }
        #region IReader 成员

        public void Read(BinaryReader reader)
        {

            nWindFieldID = reader.ReadInt16();
            nRecordResult = reader.ReadInt16();
            // nRecordSize is stored but not used in parsing; each record is read field by field
            // and always takes 12 bytes.
            nRecordSize = reader.ReadInt16();
            unRecordNum = reader.ReadUInt16();
            // A new list is built on every call and a count of 0 leaves it empty. Being unsigned,
            // the count ranges up to 65535; for example 3 records make the reply 8 + 3 × 12 = 44
            // bytes in total.
            stFaultStatisticsInfo = new List<FAULTSTATISTICS_INFO>();
            for (int i = 0; i < unRecordNum; i++)
            {
                FAULTSTATISTICS_INFO item = new FAULTSTATISTICS_INFO();
                item.Read(reader);
                stFaultStatisticsInfo.Add(item);
            }
        }


        #endregion
    }
}
