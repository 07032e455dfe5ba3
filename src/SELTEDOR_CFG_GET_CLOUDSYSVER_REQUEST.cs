/*
 * Serializes a request for the cloud platform's system version: the quick-confirmation block from
 * QUICKLYCONFIRM_INFO.GetBuffer, followed by a 32-bit reserved integer.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 获取云平台系统版本信息请求
    /// </summary>
    public class SELTEDOR_CFG_GET_CLOUDSYSVER_REQUEST : IGetBuffer
    {
        /// <summary>
        /// 快速鉴权信息
        /// </summary>
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get; set; }
        /// <summary>
        /// 预留
        /// </summary>
        public Int32 lRsv { get; set; }

        public SELTEDOR_CFG_GET_CLOUDSYSVER_REQUEST()
        {
            stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
        }
        public byte[] GetBuffer()
        {
            // The size comes from QUICKLYCONFIRM_INFO.ObjectSize plus 4, so that block's GetBuffer
            // must return exactly ObjectSize bytes. A longer result makes BlockCopy throw, and a
            // shorter one shifts lRsv and leaves trailing zeros.
            byte[] data = new byte[sizeof(Int32) + QUICKLYCONFIRM_INFO.ObjectSize];
            int nCurrentCount = 0;

            byte[] temp = stQuicklyConfirmInfo.GetBuffer();
            System.Buffer.BlockCopy(temp, 0, data, nCurrentCount, temp.Length);
            nCurrentCount += temp.Length;

            temp = BitConverter.GetBytes(lRsv);
            System.Buffer.BlockCopy(temp, 0, data, nCurrentCount, temp.Length);
            nCurrentCount += temp.Length;

            return data;
        }
    }
}
