/*
 * Serializes a license information request: the quick-confirmation block, then the 16-bit wind
 * farm ID and a 16-bit reserved value.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_LICENSE_INFO_REQUEST : IGetBuffer
    {
        /// <summary>
        /// 快速鉴权信息确认确认
        /// </summary>
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get; set; }

        /// <summary>
        /// 风场ID
        /// </summary>
        public short nWindFieldID { get; set; }

        /// <summary>
        /// 预留
        /// </summary>
        public short nRsv { get; set; }




        public SELTEDOR_GET_LICENSE_INFO_REQUEST()
        {
            stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
        }
        public byte[] GetBuffer()
        {
            // sizeof(int) covers both 16-bit fields together (2 + 2 = 4 bytes), so a field added
            // after nRsv also needs this size grown, or its copy overruns the array.
            byte[] data = new byte[sizeof(int) + QUICKLYCONFIRM_INFO.ObjectSize];
            int currentCount = 0;
            byte[] temp = stQuicklyConfirmInfo.GetBuffer();
            System.Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;
            temp = BitConverter.GetBytes(nWindFieldID);
            System.Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;
            temp = BitConverter.GetBytes(nRsv);
            System.Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;
            return data;
        }
    }
}
