/*
 * Builds the payload for a historical event-log list query: the authentication block followed by a
 * 20-byte HWMSG_EVENT_RECORD_REQ body. The constructor creates both parts, so GetBuffer can be
 * called right away.
 */
using System;

//'历史事件的列表请求
namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 历史事件的列表请求
    /// </summary>
    public class SELTEDOR_GET_EVENLOG_REQUEST:IGetBuffer
    {
        //'快速认证结构题
        private QUICKLYCONFIRM_INFO stQuicklyConfirmInfo_ = null;
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get { return stQuicklyConfirmInfo_; } set { stQuicklyConfirmInfo_ = value; } }
        private HWMSG_EVENT_RECORD_REQ stHwMsgEventRecordReq_ = null;
        public HWMSG_EVENT_RECORD_REQ stHwMsgEventRecordReq { get { return stHwMsgEventRecordReq_; } set { stHwMsgEventRecordReq_ = value; } }
        public SELTEDOR_GET_EVENLOG_REQUEST()
        {
            stQuicklyConfirmInfo=new QUICKLYCONFIRM_INFO();
            stHwMsgEventRecordReq=new HWMSG_EVENT_RECORD_REQ();
        }
        //'发送服务器格式
        public byte[] GetBuffer()
        {
            // The body's GetBuffer output must fit in the 20 bytes reserved after the
            // authentication block. A longer array makes BlockCopy throw, and a shorter one leaves
            // trailing zeros.
            byte[] buffer = new byte[20+QUICKLYCONFIRM_INFO.ObjectSize];
            int offset = 0;
            byte[] byteArray = stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(byteArray, 0, buffer, offset, byteArray.Length);
            offset += byteArray.Length;
            byteArray = stHwMsgEventRecordReq.GetBuffer();
            Buffer.BlockCopy(byteArray, 0, buffer, offset, byteArray.Length);
            offset += byteArray.Length;
            return buffer;
        }
    }
}
