/*
 * Parses the diagnosis-data reply from a BinaryReader: a result code, a reserved Int16, a
 * DIAGNOSIS_ITEM record, then a 64-byte comment field. The reads must stay in this order because
 * each one consumes bytes from the same stream.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_DIAGNOSIS_DATA_RESPONSE:IResponse
    {
        private Int16 nResult_=0;
        public Int16 nResult { get { return nResult_; } set { nResult_ = value; } }
        private Int16 nRsv_=0;
        public Int16 nRsv { get { return nRsv_; } set { nRsv_ = value; } }
        private DIAGNOSIS_ITEM stRecordInfo_ = null;
        public DIAGNOSIS_ITEM stRecordInfo { get { return stRecordInfo_; } set { stRecordInfo_ = value; } }
        private byte[] acCommentText_ = null;
        public byte[] acCommentText { get { return acCommentText_; } set { acCommentText_ = value; } }

        public void Read(BinaryReader reader)
        {
            nResult = reader.ReadInt16();
            nRsv =reader.ReadInt16();
            stRecordInfo = new DIAGNOSIS_ITEM();
            stRecordInfo.Read(reader);
            // ReadBytes returns a shorter array rather than throwing if the stream ends before 64
            // bytes. The text is kept as raw bytes and is not decoded.
            acCommentText = reader.ReadBytes(64);
        }
    }
}
