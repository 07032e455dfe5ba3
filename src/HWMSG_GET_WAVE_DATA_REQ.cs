/*
 * Builds the 8-byte wave data request: a 2-byte field ID at offset 0, a 2-byte reserved value at
 * offset 2 and a 4-byte file code at offset 4, each in the platform byte order that BitConverter
 * produces.
 */
using System;

namespace Zaltetec.Monitoring.Client
{
    public class HWMSG_GET_WAVE_DATA_REQ
    {
        public short nWindFieldID{ get; set;}

        public short nRsv{ get; set;}

        public int ulFileIdentifyCode{ get; set;}

        public byte[] GetBuffer()
        {
            // The size 8 is the sum of the field widths, 2 + 2 + 4, so adding a field means
            // enlarging it.
            byte[] buffer = new byte[8];
            int index = 0;
            byte[] tempBuffer = BitConverter.GetBytes(nWindFieldID);
            Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
            index += tempBuffer.Length;

            tempBuffer = BitConverter.GetBytes(nRsv);
            Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
            index += tempBuffer.Length;
            
            tempBuffer = BitConverter.GetBytes(ulFileIdentifyCode);
            Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
            index += tempBuffer.Length;

            return buffer;
        }
    }
}
