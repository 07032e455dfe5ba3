/*
 * Holds a data-packet query and serializes it into a fixed 12-byte array: two Int16 IDs, then two
 * Int32 time fields. Each field is converted with BitConverter and copied at a running offset, so
 * byte order follows the host machine.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 数据包查询请求结构体
    /// </summary>
    public class ST_GET_DATA_PACKET_REQ
    {
        /// <summary>
        /// ST_HISTORYSERVER_GET_DATA_PACKET_REQ sizes its buffer from this value, so it has to stay
        /// equal to the 2 + 2 + 4 + 4 bytes that GetBuffer writes.
        /// </summary>
        public static int ObjectSize=12;
        private Int16 nWindFieldID_ = 0;

        /// <summary>
        /// 风场Id
        /// </summary>
        public Int16 nWindFieldID { get { return nWindFieldID_; } set { nWindFieldID_ = value; } }
        private Int16 nConvID_ = 0;

        /// <summary>
        /// 风机Id
        /// </summary>
        public Int16 nConvID { get { return nConvID_; } set { nConvID_ = value; } }
        private Int32 lReqDataTime_ = 0;

        /// <summary>
        /// 查询数据的起始时间
        /// </summary>
        public Int32 lReqDataTime { get { return lReqDataTime_; } set { lReqDataTime_ = value; } }
        private Int32 lTimeRange_ = 0;

        /// <summary>
        /// 查询数据的时间范围
        /// </summary>
        public Int32 lTimeRange { get { return lTimeRange_; } set { lTimeRange_ = value; } }

        public byte[] GetBuffer()
        {
            byte[] buf = new byte[ObjectSize];
            int offset = 0;

            // The fields land at offsets 0, 2, 4 and 8. With nWindFieldID = 1 on a little-endian
            // host, the first two bytes are 01 00.
            byte[] memToBuffer = BitConverter.GetBytes(nWindFieldID);
            System.Buffer.BlockCopy(memToBuffer, 0, buf, offset, memToBuffer.Length);
            offset += memToBuffer.Length;

            memToBuffer = BitConverter.GetBytes(nConvID);
            System.Buffer.BlockCopy(memToBuffer, 0, buf, offset, memToBuffer.Length);
            offset += memToBuffer.Length;


            memToBuffer = BitConverter.GetBytes(lReqDataTime);
            System.Buffer.BlockCopy(memToBuffer, 0, buf, offset, memToBuffer.Length);
            offset += memToBuffer.Length;

            memToBuffer = BitConverter.GetBytes(lTimeRange);
            System.Buffer.BlockCopy(memToBuffer, 0, buf, offset, memToBuffer.Length);
            offset += memToBuffer.Length;
            // A default instance returns 12 zero bytes, because every field is initialized to 0.
            return buf;
        }
    }
}
