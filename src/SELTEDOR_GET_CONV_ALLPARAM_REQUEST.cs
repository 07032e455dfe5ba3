/*
 * Builds a request payload from the QUICKLYCONFIRM_INFO block followed by two shorts: the wind
 * field ID, then the converter ID.
 */
using System;
using System.Text;
using Zaltetec.Monitoring.Utility;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 5 3.4 监测系统NTP 获取转换器参数数据 ■
    /// </summary>
    public class SELTEDOR_GET_CONV_ALLPARAM_REQUEST : IGetBuffer
    {
        #region 成员字段

        private QUICKLYCONFIRM_INFO m_stQuicklyConfirmInfo;
        private short m_nWindFieldID;
        private short m_nConvFrom;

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

        public short nConvFrom
        {
            get { return m_nConvFrom; }
            set { m_nConvFrom = value; }
        }
        #endregion

        /// <summary>
        /// Only the header block is created here; both IDs default to 0 until the caller assigns
        /// them.
        /// </summary>
        public SELTEDOR_GET_CONV_ALLPARAM_REQUEST()
        {
            stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
        }


        /// <summary>
        /// The total length is ObjectSize + 4. If ObjectSize were 12, for example, nWindFieldID
        /// would fill bytes 12-13 and nConvFrom bytes 14-15 of a 16-byte array. The copies assume
        /// the header block serialises to exactly ObjectSize bytes; a longer one makes
        /// Buffer.BlockCopy throw.
        /// </summary>
        public byte[] GetBuffer()
        {
            //  pBuffer = QUICKLYCONFIRM_INFO + 2xshort
            byte[] result = new byte[4 + QUICKLYCONFIRM_INFO.ObjectSize];

            int offset = 0;
            byte[] temp = null;

            temp = this.stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            temp = BitConverter.GetBytes(this.nWindFieldID);
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            temp = BitConverter.GetBytes(this.nConvFrom);
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            return result;
        }
    }
}
