/*
 * Builds the byte payload of a diagnosis-list request: the QUICKLYCONFIRM_INFO block followed by a
 * 16-byte query block from HWMSG_GET_DIAGNOSIS_LIST_REQ. Both classes serialise by copying each
 * part into a preallocated array at a running offset, so a field's position is set only by the
 * order of the copy steps. BitConverter emits bytes in the machine's native order. The query
 * block's filter fields start at -1 unless the caller sets them.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 16 3.64 监测系统NTP 获取数据文件列表
    /// </summary>
    public class SELTEDOR_GET_DIAGNOSIS_LIST_REQUEST : IGetBuffer
    {
        #region 成员字段

        /// <summary>
        /// Written first. The result array is sized from QUICKLYCONFIRM_INFO.ObjectSize, so its
        /// serialised length is expected to equal that constant.
        /// </summary>
        private QUICKLYCONFIRM_INFO m_stQuicklyConfirmInfo;
        /// <summary>
        /// Created in the constructor, so GetBuffer works without the caller assigning it.
        /// </summary>
        private HWMSG_GET_DIAGNOSIS_LIST_REQ m_stHwMsgDiagnosislistReq;

        #endregion
        #region 属性

        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return m_stQuicklyConfirmInfo; }
            set { m_stQuicklyConfirmInfo = value; }
        }
        public HWMSG_GET_DIAGNOSIS_LIST_REQ stHwMsgDiagnosislistReq
        {
            get { return m_stHwMsgDiagnosislistReq; }
            set { m_stHwMsgDiagnosislistReq = value; }
        }
        #endregion
        #region 方法
        public SELTEDOR_GET_DIAGNOSIS_LIST_REQUEST()
        {
            stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
            stHwMsgDiagnosislistReq = new HWMSG_GET_DIAGNOSIS_LIST_REQ();
        }

        /// <summary>
        /// The result is ObjectSize plus 16 bytes. If either part's GetBuffer returned more bytes
        /// than that, Buffer.BlockCopy would throw ArgumentException; if it returned fewer, the
        /// tail of the array stays zero.
        /// </summary>
        public byte[] GetBuffer()
        {
            //  pBuffer = QUICKLYCONFIRM_INFO + 1个结构体
            byte[] result = new byte[16 + QUICKLYCONFIRM_INFO.ObjectSize];

            int offset = 0;
            byte[] temp = null;

            temp = this.stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            // Lands at offset ObjectSize, directly after the header block.
            temp = this.stHwMsgDiagnosislistReq.GetBuffer();
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            return result;
        }
        #endregion
    }

    public class HWMSG_GET_DIAGNOSIS_LIST_REQ
    {
        #region 成员字段

        /// <summary>
        /// Together with m_lMaxTime this forms the time window; both start at -1.
        /// </summary>
        private int m_lMinTime;// 起始时间
        private int m_lMaxTime;// 终止时间
        
            /// <summary>
        /// 故障录波文件类型:
        /// 变流器：
        /// 1	变流器########故障录波#####文件
        /// 2	变流器########谐波##########文件
        /// 3	变流器########控制参数######文件
        /// 4	变流器########系统控制######文件
        /// 5	变流器########系统辨识######文件
        /// 6	变流器########保护参数######文件
        ///单片机：#####################################
        ///100	ROM文件
        ///101	SD卡文件
        /// </summary>
        private short m_cFileType;
        /// <summary>
        /// 换流阀编号
        /// </summary>
        private short m_nConvFrom;	
        private short m_nWindFieldID;	/** 风场编号 */
        /// <summary>
        /// The constructor leaves this at 0, unlike the other fields, and it is written as the
        /// final two bytes.
        /// </summary>
        private short m_nRsv;	/** 保留 */

        #endregion
        #region 属性

        public int lMinTime
        {
            get { return m_lMinTime; }
            set { m_lMinTime = value; }
        }
        public int lMaxTime
        {
            get { return m_lMaxTime; }
            set { m_lMaxTime = value; }
        }
        public short cFileType
        {
            get { return m_cFileType; }
            set { m_cFileType = value; }
        }
        public short nConvFrom
        {
            get { return m_nConvFrom; }
            set { m_nConvFrom = value; }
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
        #endregion

        /// <summary>
        /// Sets every filter except nRsv to -1. As a short or an int, -1 serialises as all-0xFF
        /// bytes, so the receiver gets those bytes for any field the caller leaves untouched.
        /// </summary>
        public HWMSG_GET_DIAGNOSIS_LIST_REQ()
        {
            lMaxTime = -1;
            lMinTime = -1;
            cFileType = -1;
            nConvFrom = -1;
            nWindFieldID = -1;
        }

        /// <summary>
        /// Layout: bytes 0-3 lMinTime, 4-7 lMaxTime, 8-9 cFileType, 10-11 nConvFrom, 12-13
        /// nWindFieldID, 14-15 nRsv, filling the 16 bytes allocated. Changing a property's type
        /// changes which BitConverter overload runs and how many bytes it returns, which would
        /// overrun or underfill this array.
        /// </summary>
        public byte[] GetBuffer()
        {
            byte[] result = new byte[16];
            int offset = 0;
            byte[] temp = null;

            temp = BitConverter.GetBytes(this.lMinTime);
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            temp = BitConverter.GetBytes(this.lMaxTime);
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            // cFileType is a short, so it takes two bytes here; for example, type 100 becomes 64
            // 00 on a little-endian machine.
            temp = BitConverter.GetBytes(this.cFileType);
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            temp = BitConverter.GetBytes(this.nConvFrom);
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            temp = BitConverter.GetBytes(this.nWindFieldID);
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            temp = BitConverter.GetBytes(this.nRsv);
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            return result;
        }
    }
}
