/*
 * Builds the fault statistics request with a confirm-info block first and the 12-byte statistics
 * query after it. The constructor creates both parts so that GetBuffer can run on a fresh
 * instance.
 */
using System;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_FAULT_STAT_REQ : IGetBuffer
    {
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo{ get; set;}

        public SELTEDOR_GET_FAULTSTATISTICSDATA_REQUEST stHwMsgFaultStatReq{ get ;set;}

        public SELTEDOR_GET_FAULT_STAT_REQ()
        {
            stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
            stHwMsgFaultStatReq = new SELTEDOR_GET_FAULTSTATISTICSDATA_REQUEST();
        }

        public byte[] GetBuffer()
        {
            // The 12 matches the fixed width of SELTEDOR_GET_FAULTSTATISTICSDATA_REQUEST's buffer.
            // Changing either size without the other makes the copy overrun or leaves trailing
            // zeros.
            byte[] buffer = new byte[12+QUICKLYCONFIRM_INFO.ObjectSize];
	
            int index = 0;
            byte[] tempBuffer = stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
            index += tempBuffer.Length;

            tempBuffer = stHwMsgFaultStatReq.GetBuffer();
            Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
            index += tempBuffer.Length;

            return buffer;
        }
    }
}
