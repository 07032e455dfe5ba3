/*
 * Builds the heartbeat message as a confirm-info block followed by a 4-byte reserved integer,
 * sized as QUICKLYCONFIRM_INFO.ObjectSize + 4.
 */
using System;

namespace Zaltetec.Monitoring.Client
{
	public class ST_SELTEDOR_HEARTBEAT_MSG : IGetBuffer
	{
        public Client.QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get; set; }

        public int lRsv { get; set; }

        public byte[] GetBuffer()
        {
            byte[] buffer = new byte[4 + QUICKLYCONFIRM_INFO.ObjectSize];
            int index = 0;
            // Nothing in this class creates stQuicklyConfirmInfo, so it must be assigned before
            // GetBuffer runs, or this call throws NullReferenceException.
            byte[] tempBuffer = stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
            index += tempBuffer.Length;

            tempBuffer = BitConverter.GetBytes(lRsv);
            Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
            index += tempBuffer.Length;

            return buffer;
        }
	}
}
