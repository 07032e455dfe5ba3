using System;
using System.IO;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 厂家信息
    /// </summary>
    public class CompanyInfo
    {
        /// <summary>
        /// 厂家设备编码
        /// int, utf8, -1为默认设备编码
        /// </summary>
        private Int32 positionCode;
        /// <summary>
        /// 厂家名称
        /// char[64], utf8
        /// </summary>
        private string companyName;
        /// <summary>
        /// 厂家序号，枚举值，
        /// </summary>
        private Int16 index;
        /// <summary>
        /// 厂家类型
        /// ePositionType
        /// </summary>
        private Byte type;
        /// <summary>
        /// 预留
        /// </summary>
        private Byte rsv;

        /// <summary>
        /// 厂家设备编码
        /// int, utf8, -1为默认设备编码
        /// </summary>
        public Int32 PositionCode
        {
            get { return positionCode; }
            set { positionCode = value; }
        }

        /// <summary>
        /// 厂家名称
        /// char[64], utf8
        /// </summary>
        public string CompanyName
        {
            get { return companyName; }
            set { companyName = value; }
        }

        /// <summary>
        /// 厂家序号，枚举值，
        /// </summary>
        public Int16 Index
        {
            get { return index; }
            set { index = value; }
        }

        /// <summary>
        /// 厂家类型
        /// ePositionType
        /// </summary>
        public Byte Type
        {
            get { return type; }
            set { type = value; }
        }

        /// <summary>
        /// 预留
        /// </summary>
        public Byte Rsv
        {
            get { return rsv; }
            set { rsv = value; }
        }

        public void Read(BinaryReader reader)
        {
            /// <summary>
            /// 厂家设备编码
            /// int, utf8, -1为默认设备编码
            /// </summary>
            PositionCode = reader.ReadInt32();
            /// <summary>
            /// 厂家名称
            /// char[64], utf8
            /// </summary>
            byte[] name = reader.ReadBytes(64);
            var temp = Encoding.UTF8.GetString(name);
            CompanyName = temp.Replace("\0", "");
            /// <summary>
            /// 厂家序号，枚举值，
            /// </summary>
            Index = reader.ReadInt16();
            /// <summary>
            /// 厂家类型
            /// ePositionType
            /// </summary>
            Type = reader.ReadByte();
            /// <summary>
            /// 预留
            /// </summary>
            Rsv = reader.ReadByte();
        }

        public Byte[] GetBuffer()
        {
            // 72 bytes means code 4 + name 64 + index 2 + type 1 + reserved 1, the same layout
            // Read consumes.
            Byte[] buffer = new Byte[72];
            int i = 0;

            // 厂家设备编码，int, utf8, -1为默认设备编码
            Byte[] bufferTemp = BitConverter.GetBytes(PositionCode);
            Buffer.BlockCopy(bufferTemp, 0, buffer, i, bufferTemp.Length);
            i += bufferTemp.Length;

            // 厂家名称char[64], utf8
            bufferTemp = Encoding.UTF8.GetBytes(CompanyName);
            Array.Resize(ref bufferTemp, Math.Min(bufferTemp.Length, 64));
            Buffer.BlockCopy(bufferTemp, 0, buffer, i, bufferTemp.Length);
            i += bufferTemp.Length;
            if (bufferTemp.Length < 64)
            {
                bufferTemp = new byte[64 - bufferTemp.Length];
                Buffer.BlockCopy(bufferTemp, 0, buffer, i, bufferTemp.Length);
                i += bufferTemp.Length;
            }

            // 厂家序号，枚举值
            bufferTemp = BitConverter.GetBytes(Index);
            Buffer.BlockCopy(bufferTemp, 0, buffer, i, bufferTemp.Length);
            i += bufferTemp.Length;

            // 厂家类型
            bufferTemp = new byte[] { Type };
            Buffer.BlockCopy(bufferTemp, 0, buffer, i, bufferTemp.Length);
            i += bufferTemp.Length;

            // 预留
            bufferTemp = new byte[] { Rsv };
            Buffer.BlockCopy(bufferTemp, 0, buffer, i, bufferTemp.Length);
            i += bufferTemp.Length;

            return buffer;
        }
    }
}
