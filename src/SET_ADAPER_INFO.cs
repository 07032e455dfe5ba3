/*
 * Packs one channel-association entry into a fixed 40-byte array by GetBuffer: channel ID, enable
 * flag, a 4-byte address and a 32-byte UTF-8 name, written in that order at a running position.
 */
using System;
using System.Text;
using Zaltetec.Monitoring.Utility;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 关联列表
    /// </summary>
    public class SET_ADAPER_INFO
    {
        short convID;//短本地通道标识，在监测的通道
        short enable;//0 取消关联 1建立关联
        int ipAddr;
        string convName;//通讯机名称，长度不超过32字节。

        /// <summary>
        /// 40 = 2 + 2 + 4 + 32, the sizes that GetBuffer writes in sequence.
        /// </summary>
        public static int ObjectSize = 40;

        /// <summary>
        /// 短本地通道标识，在监测的通道
        /// </summary>
        public short nConvID
        {
            get { return convID; }
            set { convID = value; }
        }

        /// <summary>
        /// 0 取消关联 1建立关联
        /// </summary>
        public short nEnable
        {
            get { return enable; }
            set { enable = value; }
        }

        public int uIpAddr
        {
            get { return ipAddr; }
            set { ipAddr = value; }
        }

        /// <summary>
        /// 通讯机名称，长度不超过32字节。
        /// </summary>
        public string cConvName
        {
            get { return convName; }
            set { convName = value; }
        }

        public byte[] GetBuffer()
        {
            byte[] buffer = new byte[ObjectSize];
            int position = 0;

            byte[] nConvIDData = BitConverter.GetBytes(nConvID);
            Buffer.BlockCopy(nConvIDData, 0, buffer, position, nConvIDData.Length);
            position += nConvIDData.Length;

            byte[] nEnableData = BitConverter.GetBytes(nEnable);
            Buffer.BlockCopy(nEnableData, 0, buffer, position, nEnableData.Length);
            position += nEnableData.Length;

            // The address is an int written by BitConverter in the machine's byte order, with no
            // reordering into any other byte order.
            byte[] uIpAddrData = BitConverter.GetBytes(uIpAddr);
            Buffer.BlockCopy(uIpAddrData, 0, buffer, position, uIpAddrData.Length);
            position += uIpAddrData.Length;

            // A null cConvName makes GetBytes throw. Names over 32 UTF-8 bytes are cut to 32,
            // possibly in the middle of a character. Shorter names are followed by the buffer's
            // existing zeros; a 5-byte name, for example, leaves 27 zero bytes before the end.
            byte[] cConvNameData = Encoding.UTF8.GetBytes(cConvName);
            Array.Resize(ref cConvNameData, Math.Min(cConvNameData.Length, 32));
            Buffer.BlockCopy(cConvNameData, 0, buffer, position, cConvNameData.Length);
            position += cConvNameData.Length;
            if (cConvNameData.Length < 32)
            {
                byte[] otherData = new byte[32 - cConvNameData.Length];
                Buffer.BlockCopy(otherData, 0, buffer, position, otherData.Length);
                position += otherData.Length;
            }

            return buffer;
        }
    }
}
