/*
 * Serialises a system-version request as the QUICKLYCONFIRM_INFO block followed by the field ID
 * and a reserved short, which adds four bytes after the header block.
 */
using System;
using System.Text;
namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 11 3.19监测系统NTP 获取换流阀系统版本号
    /// </summary>
    public class SELTEDOR_CFG_GET_WFSYSVER_REQUEST : IGetBuffer
    {
        #region  成员字段
        private QUICKLYCONFIRM_INFO m_stQuicklyConfirmInfo;
        /// <summary>
        /// The constructor does not set this, so it stays 0 unless the caller assigns it.
        /// </summary>
        private short m_nWindFiledID;
        private short m_nRsv;
        #endregion
        #region 属性
        /** 协议头 */
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return m_stQuicklyConfirmInfo; }
            set { m_stQuicklyConfirmInfo = value; }
        }
        public short nWindFiledID
        {
            get { return m_nWindFiledID; }
            set { m_nWindFiledID = value; }
        }
        public short nRsv
        {
            get { return m_nRsv; }
            set { m_nRsv = value; }
        }
        #endregion
        public SELTEDOR_CFG_GET_WFSYSVER_REQUEST()
        {
            stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
        }

        /// <summary>
        /// Sized as ObjectSize + 4. The two shorts land at offsets ObjectSize and ObjectSize + 2,
        /// in BitConverter's machine byte order.
        /// </summary>
        public byte[] GetBuffer()
        {
            byte[] result = new byte[4 + QUICKLYCONFIRM_INFO.ObjectSize];
            int offset = 0;
            byte[] temp = null;

            temp = this.stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            temp = BitConverter.GetBytes(this.nWindFiledID);
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            // The reserved short is still written so that the body reaches the four bytes the
            // array was sized for.
            temp = BitConverter.GetBytes(this.nRsv);
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            return result;
        }
    }
}
