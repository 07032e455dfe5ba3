using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 风机基础参数
    /// id:0x80110006
    /// </summary>
    public class CONV_BASIC_PARAM
    {
        /// <summary>
        /// 最后一次读到该风机的时间(系统毫秒)
        /// </summary>
        private Int32 time;
        /// <summary>
        /// 该设备参数链路通信状态(低四位)
        /// </summary>
        private Byte convAdapterCommState;
        /// <summary>
        /// 该设备参数链路控制状态(高四位)
        /// </summary>
        private Byte convRunState;
        /// <summary>
        /// 该风力发电机组参数的数量
        /// </summary>
        private Byte paramNum;
        /// <summary>
        /// 标识风机ID
        /// </summary>
        private Int16 convID;
        /// <summary>
        /// 型号ID
        /// </summary>
        private Int32 convModel;
        /// <summary>
        /// 风机协议版本
        /// </summary>
        private Int32 convProVer;
        /// <summary>
        /// 风电机组通讯程序版本号
        /// </summary>
        private Int32 adapterVer;
        /// <summary>
        /// 风电场通讯程序修订版本号
        /// </summary>
        private Int32 adapterSvnVer;
        /// <summary>
        /// 风机参数数据数组
        /// </summary>
        private UInt32[] paramArray;

        /// <summary>
        /// 最后一次读到该风机的时间(系统毫秒)
        /// </summary>
        public Int32 lTime
        {
            get { return time; }
            set { time = value; }
        }

        /// <summary>
        /// 该设备参数链路通信状态(低四位)
        /// </summary>
        public Byte ucConvAdapterCommState
        {
            get { return convAdapterCommState; }
            set { convAdapterCommState = value; }
        }

        /// <summary>
        /// 该设备参数链路控制状态(高四位)
        /// </summary>
        public Byte ucConvRunState
        {
            get { return convRunState; }
            set { convRunState = value; }
        }

        /// <summary>
        /// 该风力发电机组参数的数量
        /// </summary>
        public Byte ucParamNum
        {
            get { return paramNum; }
            set { paramNum = value; }
        }

        /// <summary>
        /// 标识风机ID
        /// </summary>
        public Int16 nConvID
        {
            get { return convID; }
            set { convID = value; }
        }

        /// <summary>
        /// 型号ID
        /// </summary>
        public Int32 lConvModel
        {
            get { return convModel; }
            set { convModel = value; }
        }

        /// <summary>
        /// 风机协议版本
        /// </summary>
        public Int32 lConvProVer
        {
            get { return convProVer; }
            set { convProVer = value; }
        }

        /// <summary>
        /// 风电机组通讯程序版本号
        /// </summary>
        public Int32 lAdapterVer
        {
            get { return adapterVer; }
            set { adapterVer = value; }
        }

        /// <summary>
        /// 风电场通讯程序修订版本号
        /// </summary>
        public Int32 lAdapterSvnVer
        {
            get { return adapterSvnVer; }
            set { adapterSvnVer = value; }
        }

        /// <summary>
        /// 风机参数数据数组
        /// </summary>
        public UInt32[] aulParamArray
        {
            get { return paramArray; }
            set { paramArray = value; }
        }

        /// <summary>
        /// Fixed header is 24 bytes: time 4, state 1, count 1, ID 2 and four Int32 fields. It is
        /// followed by ucParamNum UInt32 values, so each entry is 24 + 4×n bytes.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            /// <summary>
            /// 最后一次读到该风机的时间(系统毫秒)
            /// </summary>
            lTime = reader.ReadInt32();
            /// <summary>
            /// 该设备参数链路通信状态(低四位)
            /// </summary>
            /// <summary>
            /// 该设备参数链路控制状态(高四位)
            /// </summary>
            Byte data = reader.ReadByte();
            // One byte carries two 4-bit states: the low nibble is communication state and the
            // high nibble is run state. For example, 0x35 gives comm 5 and run 3.
            ucConvAdapterCommState = (Byte)(data & 0x0F);
            ucConvRunState = (Byte)((data & 0xF0) >> 4);
            /// <summary>
            /// 该风力发电机组参数的数量
            /// </summary>
            ucParamNum = reader.ReadByte();
            /// <summary>
            /// 标识风机ID
            /// </summary>
            nConvID = reader.ReadInt16();
            /// <summary>
            /// 型号ID
            /// </summary>
            lConvModel = reader.ReadInt32();
            /// <summary>
            /// 风机协议版本
            /// </summary>
            lConvProVer = reader.ReadInt32();
            /// <summary>
            /// 风电机组通讯程序版本号
            /// </summary>
            lAdapterVer = reader.ReadInt32();
            /// <summary>
            /// 风电场通讯程序修订版本号
            /// </summary>
            lAdapterSvnVer = reader.ReadInt32();
            /// <summary>
            /// 风机参数数据数组
            /// </summary>
            this.aulParamArray = new UInt32[ucParamNum];
            // The parameter count is a byte, so at most 255 values follow. A count of zero gives
            // an empty array, not null.
            for (int i = 0; i < ucParamNum; i++)
            {
                aulParamArray[i] = reader.ReadUInt32();
            }
        }
    }
}
