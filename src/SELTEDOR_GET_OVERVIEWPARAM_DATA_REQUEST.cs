/*
 * Serializes an overview parameter request as the QUICKLYCONFIRM_INFO bytes followed by the 4-byte
 * reserved integer.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_OVERVIEWPARAM_DATA_REQUEST:IGetBuffer
    {
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo;
        public int lRsv;
        public byte[] GetBuffer()
        {
            // The array holds ObjectSize plus 4 bytes, and BlockCopy throws if the info buffer is
            // longer than ObjectSize.
            byte[] data = new byte[QUICKLYCONFIRM_INFO.ObjectSize + 4];
            int index = 0;
            byte[] bytecopy = stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(bytecopy, 0, data, index, bytecopy.Length);
            index += bytecopy.Length;
            // BitConverter writes the integer in the platform's byte order.
            bytecopy = BitConverter.GetBytes(lRsv);
            Buffer.BlockCopy(bytecopy, 0, data, index, bytecopy.Length);
            index += bytecopy.Length;
            return data;
        }
    }
}
