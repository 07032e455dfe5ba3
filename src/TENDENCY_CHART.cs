/*
 * Serialises a history-trend query in three parts: the QUICKLYCONFIRM_INFO block, a 16-byte fixed
 * part with the field, frequency, time window and counts, then one 8-byte PARAM_CHANNEL_INFO block
 * per channel. GetBuffer first serialises every channel to learn the total length, allocates the
 * array once, then copies each piece in at a running offset. The number of channels sent is set by
 * nChannelNum, not by the size of the list, so the caller must keep the two consistent.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 4 3.16 监测系统历史服务器 定时查询历史趋势数据
    /// </summary>
    public class HISTORYSERVER_GET_HIST_TENDENCY_CHART_REQUEST : IGetBuffer
    {
        #region 成员字段

        private QUICKLYCONFIRM_INFO m_stQuicklyConfirmInfo;
        private short m_nWindFieldID;
        private short m_nParamFreq;
        private int m_lStartTime;
        private int m_lEndTime;
        private short m_nChannelNum;
        private short m_nLimitNum;
        /// <summary>
        /// When GetBuffer runs, this must be non-null and hold at least nChannelNum entries; any
        /// entries past that count are ignored.
        /// </summary>
        private List<PARAM_CHANNEL_INFO> m_stParamChannelInfo;

        #endregion
        #region 属性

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

        public short nParamFreq
        {
            get { return m_nParamFreq; }
            set { m_nParamFreq = value; }
        }

        public int lStartTime
        {
            get { return m_lStartTime; }
            set { m_lStartTime = value; }
        }

        public int lEndTime
        {
            get { return m_lEndTime; }
            set { m_lEndTime = value; }
        }

        public short nChannelNum
        {
            get { return m_nChannelNum; }
            set { m_nChannelNum = value; }
        }

        public short nLimitNum
        {
            get { return m_nLimitNum; }
            set { m_nLimitNum = value; }
        }
        public List<PARAM_CHANNEL_INFO> stParamChannelInfo
        {
            get { return m_stParamChannelInfo; }
            set { m_stParamChannelInfo = value; }
        }

        #endregion
        /// <summary>
        /// Only the header block is created here; the channel list stays null until the caller
        /// supplies one.
        /// </summary>
        public HISTORYSERVER_GET_HIST_TENDENCY_CHART_REQUEST()
        {
            stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
        }

        public byte[] GetBuffer()
        {
            // A channel count of zero or less returns null instead of a buffer, so callers must
            // check the result before sending it.
            if (nChannelNum > 0)
            {
                List<byte[]> list = new List<byte[]>();
                int temp_len = 0;
                // Indexing past the end of the list throws ArgumentOutOfRangeException, which is
                // why the list must hold at least nChannelNum entries.
                for (int i = 0; i < nChannelNum; i++)
                {
                    byte[] t = stParamChannelInfo[i].GetBuffer();
                    temp_len += t.Length;
                    list.Add(t);
                }

                // The 16 bytes are 2+2+4+4+2+2 for the fixed fields. With three channels, temp_len
                // is 24 and the array is ObjectSize + 40 bytes long.
                byte[] result = new byte[16 + temp_len + QUICKLYCONFIRM_INFO.ObjectSize];
                int offset = 0;

                byte[] temp = this.stQuicklyConfirmInfo.GetBuffer();
                Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
                offset += temp.Length;

                temp = BitConverter.GetBytes(this.nWindFieldID);
                Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
                offset += temp.Length;

                temp = BitConverter.GetBytes(this.nParamFreq);
                Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
                offset += temp.Length;

                temp = BitConverter.GetBytes(this.lStartTime);
                Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
                offset += temp.Length;

                temp = BitConverter.GetBytes(this.lEndTime);
                Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
                offset += temp.Length;

                // The count is written into the payload, which tells the receiver how many 8-byte
                // channel blocks follow.
                temp = BitConverter.GetBytes(this.nChannelNum);
                Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
                offset += temp.Length;

                temp = BitConverter.GetBytes(this.nLimitNum);
                Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
                offset += temp.Length;

                // The channel blocks follow in list order, starting at offset ObjectSize + 16.
                for (int i = 0; i < nChannelNum; i++)
                {
                    Buffer.BlockCopy(list[i], 0, result, offset, list[i].Length);
                    offset += list[i].Length;
                }
                return result;
            }
            return null;
        }
    }

    /// <summary>
    /// 选择的参数类型的参数通道信息
    /// </summary>
    public class PARAM_CHANNEL_INFO
    {
        #region 成员字段

        private short m_nChannelNo;
        private short m_nConvID;
        private short m_nParamNo;
        private short m_nRsv;

        public short nChannelNo
        {
            get { return m_nChannelNo; }
            set { m_nChannelNo = value; }
        }

        public short nConvID
        {
            get { return m_nConvID; }
            set { m_nConvID = value; }
        }

        public short nParamNo
        {
            get { return m_nParamNo; }
            set { m_nParamNo = value; }
        }

        public short nRsv
        {
            get { return m_nRsv; }
            set { m_nRsv = value; }
        }
        #endregion

        /// <summary>
        /// Always produces eight bytes: channel number, converter ID, parameter number and a
        /// reserved short, two bytes each in machine byte order. For channel 2, converter 1,
        /// parameter 5 and reserved 0, a little-endian machine gives 02 00 01 00 05 00 00 00.
        /// </summary>
        public byte[] GetBuffer()
        {
            byte[] result = new byte[8];
            int offset = 0;
            byte[] temp = null;

            temp = BitConverter.GetBytes(this.nChannelNo);
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            temp = BitConverter.GetBytes(this.nConvID);
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            temp = BitConverter.GetBytes(this.nParamNo);
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            temp = BitConverter.GetBytes(this.nRsv);
            Buffer.BlockCopy(temp, 0, result, offset, temp.Length);
            offset += temp.Length;

            return result;
        }
    }
}
