/*
 * Builds the fixed 64-byte protocol version block: three unsigned 32-bit version numbers followed
 * by 52 zero reserved bytes. The constructor copies the protocol and resource versions from public
 * static defaults, so changing those statics before construction changes what later instances
 * send. The maintenance protocol version stays 0 unless set.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 协议版本信息
    /// </summary>
    public class PROTOCALVER_CONFIRM_INFO
    {
        /// <summary>
        /// 协议版本
        /// </summary>
        public uint ulProtocalVer { get; set; }
        /// <summary>
        /// 资源版本
        /// </summary>
        public uint ulResourceVer { get; set; }

        /// <summary>
        /// 运检协议版本
        /// </summary>
        public uint ulMntrProtocalVer { get; set; }

        /// <summary>
        /// 预留
        /// </summary>
        public byte[] cRsv { get; set; }
        public PROTOCALVER_CONFIRM_INFO()
        {
            this.ulProtocalVer = ProtocalVer;
            this.ulResourceVer = ResourceVer;
            cRsv = new byte[52];
        }

        public byte[] GetBuffer()
        {
            byte[] data = new byte[ObjectSize];
            int currentCount = 0;

            byte[] temp = BitConverter.GetBytes(ulProtocalVer);
            Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;
            temp = BitConverter.GetBytes(ulResourceVer);
            Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;
            temp = BitConverter.GetBytes(ulMntrProtocalVer);
            Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;
            // 3 × 4 bytes of versions plus 52 reserved bytes fill ObjectSize exactly: 12 + 52 =
            // 64.
            cRsv = new byte[52];
            Buffer.BlockCopy(cRsv, 0, data, currentCount, cRsv.Length);
            currentCount += cRsv.Length;
            return data;
        }
        /// <summary>
        /// These are mutable statics, not constants, so assigning them affects every later
        /// instance; an ObjectSize below 64 makes the copies above throw.
        /// </summary>
        public static int ObjectSize = 64;
        public static uint ProtocalVer = 1;
        public static uint ResourceVer = 1;
    }
}
