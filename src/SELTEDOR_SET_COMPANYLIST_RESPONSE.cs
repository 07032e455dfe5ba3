/*
 * Holds a single 32-bit acknowledgement state. Read takes it from a stream, and GetBuffer writes
 * it back out as four bytes.
 */
using System;
using System.Text;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 17 3.68 监测系统NTP 设置公司列表
    /// </summary>
    public class SELTEDOR_SET_COMPANYLIST_RESPONSE : IResponse
    {
        private int m_lAckState;//由于recv数据影响，读取时注意。

        public int lAckState { get { return m_lAckState; } set { m_lAckState = value; } }


        public void Read(BinaryReader reader)
        {
            this.lAckState = reader.ReadInt32();
        }

        public byte[] GetBuffer()
        {
            // Four bytes for the one int; on a little-endian machine they match the bytes Read
            // consumed.
            byte[] result = new byte[4];
            int nOffset = 0;
            byte[] buffer = null;

            buffer = BitConverter.GetBytes(this.lAckState);
            Buffer.BlockCopy(buffer, 0, result, nOffset, buffer.Length);
            nOffset += buffer.Length;

            return result;
        }
    }
}
