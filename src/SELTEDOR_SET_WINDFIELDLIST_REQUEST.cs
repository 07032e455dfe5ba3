/*
 * Serializes a set-wind-field-list request as the quick-confirm block, a 16-bit record count, a
 * 16-bit reserved value and then the serialized records in list order. Records are serialized
 * before the buffer is allocated because their sizes are only known afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Zaltetec.Monitoring.Utility;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 设置风场列表请求结构体
    /// </summary>
    public class SELTEDOR_SET_WINDFIELDLIST_REQUEST : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO _stQuicklyConfirmInfo;
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return _stQuicklyConfirmInfo; }
            set { _stQuicklyConfirmInfo = value; }
        }

        private short _WindFieldNumber;

        public short WindFieldNumber
        {
            get { return _WindFieldNumber; }
            set { _WindFieldNumber = value; }
        }

        private short _Rsv;

        public short Rsv
        {
            get { return _Rsv; }
            set { _Rsv = value; }
        }

        private List<WFListInfo> _WindFieldInfo;

        public List<WFListInfo> WindFieldInfo
        {
            get { return _WindFieldInfo; }
            set { _WindFieldInfo = value; }
        }

        #region IPost 成员
        public byte[] GetBuffer()
        {
            // Only a positive count serializes records. Zero or a negative count takes the else
            // branch, which still writes the count as given but appends no records, so
            // WindFieldInfo may then be null.
            if (WindFieldNumber > 0)
            {
                List<byte[]> recordBuffers = new List<byte[]>();
                int totalLength = 0; byte[] tempbuffer;
                // Reads the first WindFieldNumber entries, so the list must hold at least that
                // many.
                for (int i = 0; i < WindFieldNumber; i++)
                {
                    tempbuffer = WindFieldInfo[i].GetBuffer();
                    totalLength += tempbuffer.Length;
                    recordBuffers.Add(tempbuffer);
                }
                // Two shorts plus the records plus the confirm block; for example, three records
                // of 10 bytes each give 4 + 30 + ObjectSize.
                byte[] buffer = new byte[sizeof(short) * 2 + totalLength + QUICKLYCONFIRM_INFO.ObjectSize];
                // Reset to serve as the write offset for the copies below.
                totalLength = 0;
                tempbuffer = this.stQuicklyConfirmInfo.GetBuffer();
                Buffer.BlockCopy(tempbuffer, 0, buffer, totalLength, tempbuffer.Length);
                totalLength += tempbuffer.Length;

                // BitConverter on a short gives 2 bytes, matching the sizeof(short) slots in the
                // size sum.
                tempbuffer = BitConverter.GetBytes(WindFieldNumber);
                Buffer.BlockCopy(tempbuffer, 0, buffer, totalLength, tempbuffer.Length);
                totalLength += tempbuffer.Length;

                tempbuffer = BitConverter.GetBytes(Rsv);
                Buffer.BlockCopy(tempbuffer, 0, buffer, totalLength, tempbuffer.Length);
                totalLength += tempbuffer.Length;

                // Records go out in the order they were serialized, which is list order.
                for (int i = 0; i < WindFieldNumber; i++)
                {
                    tempbuffer = recordBuffers[i];
                    Buffer.BlockCopy(tempbuffer, 0, buffer, totalLength, tempbuffer.Length);
                    totalLength += tempbuffer.Length;
                }
                return buffer;
            }
            else
            {
                // Header only: 4 + ObjectSize bytes.
                byte[] buffer = new byte[sizeof(short) * 2 + QUICKLYCONFIRM_INFO.ObjectSize];
                int totalLength = 0;
                byte[] tempbuffer = this.stQuicklyConfirmInfo.GetBuffer();
                Buffer.BlockCopy(tempbuffer, 0, buffer, totalLength, tempbuffer.Length);
                totalLength += tempbuffer.Length;

                tempbuffer = BitConverter.GetBytes(WindFieldNumber);
                Buffer.BlockCopy(tempbuffer, 0, buffer, totalLength, tempbuffer.Length);
                totalLength += tempbuffer.Length;

                tempbuffer = BitConverter.GetBytes(Rsv);
                Buffer.BlockCopy(tempbuffer, 0, buffer, totalLength, tempbuffer.Length);
                totalLength += tempbuffer.Length;
                return buffer;
            }
        }
        #endregion
    }
}
