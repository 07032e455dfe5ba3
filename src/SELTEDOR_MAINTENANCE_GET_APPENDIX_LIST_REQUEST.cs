/*
 * Serializes a request for the appendix file list of a maintenance work order. It writes the
 * quick-confirmation block, then the 32-bit type identify code, 16-bit wind farm ID, 16-bit
 * turbine ID and 32-bit work order ID, packed with no gaps. Nothing here creates
 * stQuicklyConfirmInfo, so the caller must assign it before GetBuffer.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 运检附加文件列表请求
    /// </summary>
    public class SELTEDOR_MAINTENANCE_GET_APPENDIX_LIST_REQUEST : IGetBuffer
    {
        /// <summary>
        /// 快速鉴权确认信息
        /// </summary>
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get; set; }

        /// <summary>
        /// 运检工单TTD中的TypeIdentifyCode
        /// </summary>
        public uint TypeIdentifyCode { get; set; }
        
        /// <summary>
        /// 风场ID
        /// </summary>
        public short WindFarmID { get; set; }
        /// <summary>
        /// 风机ID
        /// </summary>
        public short ConvID { get; set; }

        /// <summary>
        /// 工单ID
        /// </summary>
        public int IdentifyCode { get; set; }

        public byte[] GetBuffer()
        {
            // The size is ObjectSize + 4 + 2 + 2 + 4, that is ObjectSize + 12; the terms follow
            // the write order below.
            byte[] data = new byte[QUICKLYCONFIRM_INFO.ObjectSize + sizeof(uint) + sizeof(short) + sizeof(short) + sizeof(int)];
            int currentCount = 0;
            byte[] tempData = stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(tempData, 0, data, currentCount, tempData.Length);
            currentCount += tempData.Length;
            tempData = BitConverter.GetBytes(TypeIdentifyCode);
            Buffer.BlockCopy(tempData, 0, data, currentCount, tempData.Length);
            currentCount += tempData.Length;
            // The wind farm ID starts at ObjectSize + 4, the turbine ID at ObjectSize + 6, and the
            // work order ID at ObjectSize + 8.
            tempData = BitConverter.GetBytes(WindFarmID);
            Buffer.BlockCopy(tempData, 0, data, currentCount, tempData.Length);
            currentCount += tempData.Length;
            tempData = BitConverter.GetBytes(ConvID);
            Buffer.BlockCopy(tempData, 0, data, currentCount, tempData.Length);
            currentCount += tempData.Length;
            tempData = BitConverter.GetBytes(IdentifyCode);
            Buffer.BlockCopy(tempData, 0, data, currentCount, tempData.Length);
            currentCount += tempData.Length;

            return data;
        }
    }
}
