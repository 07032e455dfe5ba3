/*
 * Builds the fault oscillograph data request by joining a confirm-info block and the 8-byte wave
 * data request into one buffer. The constructor creates both parts, so GetBuffer works on a fresh
 * instance; callers fill in their fields first.
 */
using System;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_FAULTOSC_DATA_REQUEST : IGetBuffer
    {
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo{ get; set;}

        public HWMSG_GET_WAVE_DATA_REQ stHwMsgGetWaveDataReq{ get; set;}

        public SELTEDOR_GET_FAULTOSC_DATA_REQUEST()
        {
            stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
            stHwMsgGetWaveDataReq = new HWMSG_GET_WAVE_DATA_REQ();
        }

        public byte[] GetBuffer()
        {

            // 8 bytes follow the confirm info for the wave request.
            byte[] buffer = new byte[8+QUICKLYCONFIRM_INFO.ObjectSize];
        
            int index = 0;
            // The confirm info goes at offset 0, and the wave request follows at the offset just
            // past it.
            byte[] tempBuffer = stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
            index += tempBuffer.Length;

            tempBuffer = stHwMsgGetWaveDataReq.GetBuffer();
            Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
            index += tempBuffer.Length;

            return buffer;
        }
    }

}
