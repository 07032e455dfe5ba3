/*
 * Builds the byte payload for a diagnosis-data query. The payload is an authentication block from
 * QUICKLYCONFIRM_INFO followed by a 12-byte request body. The outer class creates both parts in
 * its constructor, and its GetBuffer joins their GetBuffer outputs into one array of 12 plus
 * QUICKLYCONFIRM_INFO.ObjectSize bytes. The body class writes four Int16 fields and one Int32 in
 * declaration order with BitConverter, so byte order follows the host. Every body field is sent as
 * -1 unless the caller sets it.
 */
using System;
using System.Text;

//<summary>
//诊断报告数据查询请求数据存储类
//</summary>
namespace Zaltetec.Monitoring.Client
{
    //<summary>
    //诊断报告数据查询快速认证信息
    //</summary>
    public class SELTEDOR_GET_DIAGNOSIS_DATA_REQUEST:IGetBuffer
    {
        private QUICKLYCONFIRM_INFO stQuicklyConfirmInfo_ = null;
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get { return stQuicklyConfirmInfo_; } set { stQuicklyConfirmInfo_ = value; } }
        private HWMSG_GET_DIAGNOSIS_DATA_REQ stHwMsgDiagnosisDataReq_ = null;
        public HWMSG_GET_DIAGNOSIS_DATA_REQ stHwMsgDiagnosisDataReq { get { return stHwMsgDiagnosisDataReq_; } set { stHwMsgDiagnosisDataReq_ = value; } }

        public SELTEDOR_GET_DIAGNOSIS_DATA_REQUEST()
        {
            stQuicklyConfirmInfo=new QUICKLYCONFIRM_INFO();
            stHwMsgDiagnosisDataReq=new HWMSG_GET_DIAGNOSIS_DATA_REQ();
        }
        public byte[] GetBuffer()
        {
            // The size assumes the authentication block is exactly ObjectSize bytes and the body
            // exactly 12. A longer array from either part would make BlockCopy throw, and a
            // shorter one would leave zero bytes at the end.
            byte[] buffer = new byte[12+QUICKLYCONFIRM_INFO.ObjectSize];
            int offset = 0;
            byte[] byteArray = stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(byteArray, 0, buffer, offset, byteArray.Length);
            offset += byteArray.Length;
            // The body is copied right after the authentication block, at an offset equal to the
            // block's length.
            byteArray = stHwMsgDiagnosisDataReq.GetBuffer();
            Buffer.BlockCopy(byteArray, 0, buffer, offset, byteArray.Length);
            offset += byteArray.Length;
            return buffer;
        }
    }
    //诊断报告数据查询请求结构体
    public class HWMSG_GET_DIAGNOSIS_DATA_REQ
    {
        private Int16 nWindFieldID_=0;
        public Int16 nWindFieldID { get { return nWindFieldID_; } set { nWindFieldID_ = value; } }
        private Int16 nConvFromID_ = 0;
        public Int16 nConvFromID { get { return nConvFromID_; } set { nConvFromID_ = value; } }
        private Int16 nQureyType_ = 0;
        public Int16 nQureyType { get { return nQureyType_; } set { nQureyType_ = value; } }
        private Int16 nForceTry_ = 0;
        public Int16 nForceTry { get { return nForceTry_; } set { nForceTry_ = value; } }
        private Int32 uniQureyCode_ = 0;
        public Int32 uniQureyCode { get { return uniQureyCode_; } set { uniQureyCode_ = value; } }
        public HWMSG_GET_DIAGNOSIS_DATA_REQ()
        {
// The constructor overrides the zero initializers, so an unset Int16 field goes out as bytes FF FF
// and an unset Int32 as FF FF FF FF.
nWindFieldID = -1;
            nConvFromID=-1;
            nQureyType=-1;
            nForceTry=-1;
           uniQureyCode=-1;
        }
        public byte[] GetBuffer()
        {
            // 12 bytes are four Int16 values at 2 bytes each, plus one Int32. The fields land at
            // offsets 0, 2, 4, 6 and 8.
            byte[] buf = new byte[12];
            int offset = 0;
            // BitConverter uses host byte order, so on a little-endian machine nWindFieldID = 1 is
            // written as 01 00.
            byte[] memToBuffer = BitConverter.GetBytes(nWindFieldID);
     System.Buffer.BlockCopy(memToBuffer, 0, buf, offset, memToBuffer.Length);
            offset += memToBuffer.Length;

            memToBuffer = BitConverter.GetBytes(nConvFromID);
            System.Buffer.BlockCopy(memToBuffer, 0, buf, offset, memToBuffer.Length);
            offset += memToBuffer.Length;

            memToBuffer = BitConverter.GetBytes(nQureyType);
            System.Buffer.BlockCopy(memToBuffer, 0, buf, offset, memToBuffer.Length);
            offset += memToBuffer.Length;

            memToBuffer = BitConverter.GetBytes(nForceTry);
            System.Buffer.BlockCopy(memToBuffer, 0, buf, offset, memToBuffer.Length);
            offset += memToBuffer.Length;

            memToBuffer = BitConverter.GetBytes(uniQureyCode);
            System.Buffer.BlockCopy(memToBuffer, 0, buf, offset, memToBuffer.Length);
            offset += memToBuffer.Length;
            return buf;
        }
    }
}
