/*
 * Builds the payload for a time-range waveform query by joining the authentication block and an
 * ST_GET_DATA_PACKET_REQ body. No constructor creates the two parts, so both properties must be
 * assigned before GetBuffer, or it throws NullReferenceException.
 */
using System;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 按时间范围请求波形数据。Msg_type=0x4。 按时间范围请求波形数据的结构体定义
    /// </summary>
    public class ST_HISTORYSERVER_GET_DATA_PACKET_REQ : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO stQuicklyConfirmInfo_ = null;
        /// <summary>
        /// 快速认证结构题
        /// </summary>
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get { return stQuicklyConfirmInfo_; } set { stQuicklyConfirmInfo_ = value; } }
        private ST_GET_DATA_PACKET_REQ stGetDataPacketReq_ = null;
        /// <summary>
        /// 查询波形数据一级结构体
        /// </summary>
        public ST_GET_DATA_PACKET_REQ stGetDataPacketReq { get { return stGetDataPacketReq_; } set { stGetDataPacketReq_ = value; } }

        public byte[] GetBuffer()
        {
            // With the 12-byte body, the body starts at offset QUICKLYCONFIRM_INFO.ObjectSize and
            // ends exactly at the end of the array.
            byte[] buffer = new byte[QUICKLYCONFIRM_INFO.ObjectSize+ST_GET_DATA_PACKET_REQ.ObjectSize];

            int offset = 0;
            byte[] byteArray = stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(byteArray, 0, buffer, offset, byteArray.Length);
            offset += byteArray.Length;
            byteArray = stGetDataPacketReq.GetBuffer();
            Buffer.BlockCopy(byteArray, 0, buffer, offset, byteArray.Length);
            offset += byteArray.Length;

            return buffer;
        }

    }
}
