/*
 * Builds a wind-field adapter request: the QUICKLYCONFIRM_INFO block, then the field ID, a padding
 * short and an unsigned 32-bit version, which adds eight bytes after the header block.
 */
using System;
using System.Text;
using Zaltetec.Monitoring.Utility;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 7 3.6监测系统NTP 获取风场适配信息
    /// </summary>
    public class SELTEDOR_GET_WFADAPTER_REQUEST : IGetBuffer
    {

        #region 成员字段
        private QUICKLYCONFIRM_INFO m_stQuicklyConfirmInfo;
        private short m_nWindFieldID;
        /// <summary>
        /// Places lVerSion four bytes past the end of the header block, so it stays 4-byte aligned
        /// within the body.
        /// </summary>
        private short m_nRsv;                        //对齐
        private uint m_lVerSion;
        #endregion

        #region 属性
        /** 协议头 */
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return m_stQuicklyConfirmInfo; }
            set { m_stQuicklyConfirmInfo = value; }
        }
        public short nWindFieldID
        {
            get { return m_nWindFieldID; }
            set { m_nWindFieldID = value; }
        }
        public short nRsv
        {
            get { return m_nRsv; }
            set { m_nRsv = value; }
        }
        public uint lVerSion
        {
            get { return m_lVerSion; }
            set { m_lVerSion = value; }
        }
        #endregion

        /// <summary>
        /// Only the header block is created here; the ID, padding and version all start at 0.
        /// </summary>
        public SELTEDOR_GET_WFADAPTER_REQUEST()
        {
            stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
        }

        /// <summary>
        /// The size is ObjectSize + 2 + 2 + 4. Taking an ObjectSize of 12 as an example, the
        /// version occupies bytes 16-19 of a 20-byte array.
        /// </summary>
        public byte[] GetBuffer()
        {
            byte[] result = new byte[8 + QUICKLYCONFIRM_INFO.ObjectSize];
            int offset = 0;
            byte[] temp = null;

            temp = this.stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            temp = BitConverter.GetBytes(this.nWindFieldID);
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            temp = BitConverter.GetBytes(this.nRsv);
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            // lVerSion is a uint, so BitConverter yields four bytes; a wider type would overrun
            // the array.
            temp = BitConverter.GetBytes(this.lVerSion);
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            return result;
        }
    }
}
