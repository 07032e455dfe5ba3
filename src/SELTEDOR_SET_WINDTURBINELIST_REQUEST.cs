/*
 * Serializes a turbine IP configuration request for one wind farm. Turbine entries can differ in
 * length, so GetBuffer first builds every FanListInfo buffer and sums their sizes, then allocates
 * the output. It then copies the quick-confirmation block, the farm ID, the turbine count and the
 * entries in that order.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 风机IP配置请求
    /// </summary>
    public class SELTEDOR_SET_WINDTURBINELIST_REQUEST : IGetBuffer
    {
        /// <summary>
        /// 快速鉴权确认确认
        /// </summary>
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get; set; }
        /// <summary>
        /// 风场ID
        /// </summary>
        public short WindFieldID { get; set; }
        /// <summary>
        /// 风机个数
        /// </summary>
        public short WindTurbinenumber { get; set; }
        /// <summary>
        /// 风机列表
        /// </summary>
        public List<FanListInfo> WindTurbinelistInfo { get; set; }

        public SELTEDOR_SET_WINDTURBINELIST_REQUEST()
        {
        }
        /// <summary>
        /// 将对象属性值存放到data中
        /// </summary>
        public byte[] GetBuffer()
        {
            // With a zero or negative count GetBuffer returns null, not an empty buffer, so
            // callers must check the result before sending.
            if (WindTurbinenumber > 0)
            {
                List<byte[]> entryBuffers = new List<byte[]>();
                int totalLength = 0;
                // Only the first WindTurbinenumber entries are used; a shorter list throws
                // ArgumentOutOfRangeException.
                for (int i = 0; i < WindTurbinenumber; ++i)
                {
                    byte[] entryBytes = WindTurbinelistInfo[i].GetBuffer();
                    totalLength += entryBytes.Length;
                    entryBuffers.Add(entryBytes);
                }

                // sizeof(int) covers the 16-bit farm ID and the 16-bit count together. For
                // example, two entries of 20 and 24 bytes give ObjectSize + 4 + 44.
                byte[] data = new byte[sizeof(int) + totalLength + QUICKLYCONFIRM_INFO.ObjectSize];
                int currentCount = 0;

                byte[] temp = stQuicklyConfirmInfo.GetBuffer();
                System.Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
                currentCount += temp.Length;

                temp = BitConverter.GetBytes(WindFieldID);
                System.Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
                currentCount += temp.Length;

                temp = BitConverter.GetBytes(WindTurbinenumber);
                System.Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
                currentCount += temp.Length;

                for (int n = 0; n < WindTurbinenumber; ++n)
                {
                    temp = entryBuffers[n];
                    System.Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
                    currentCount += temp.Length;
                }

                return data;
            }
            return null;
        }
    }
}
