/*
 * Serializes the fault statistics query into 12 bytes. The field ID at offset 0 and the query type
 * at offset 2 are 2-byte values, and the year at offset 4 and the request data at offset 8 are
 * 4-byte values, all in BitConverter's platform byte order. SELTEDOR_GET_FAULT_STAT_REQ places
 * this block after its confirm info.
 */
using System;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_FAULTSTATISTICSDATA_REQUEST
    {
        public short nWindFieldID{ get; set;}

        public short nQueryType{ get; set;}

        public int lYear{ get; set;}

        public int ReqestData{ get; set;}

        public byte[] GetBuffer()
        {
            // The size 12 is 2 + 2 + 4 + 4, so a new field must enlarge it, and so must the 12
            // that the enclosing request adds.
            byte[] buffer = new byte[12];
            int index = 0;
            byte[] tempBuffer = BitConverter.GetBytes(nWindFieldID);
            Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
            index += tempBuffer.Length;

            tempBuffer = BitConverter.GetBytes(nQueryType);
            Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
            index += tempBuffer.Length;

            tempBuffer = BitConverter.GetBytes(lYear);
            Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
            index += tempBuffer.Length;

            tempBuffer = BitConverter.GetBytes(ReqestData);
            Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
            index += tempBuffer.Length;

            return buffer;
        }
    }
}
