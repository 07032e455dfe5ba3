using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 风场的基础参数
    /// id:0x80110005
    /// </summary>
    public class WINDFIELD_BASIC_PARAMS
    {
        /// <summary>
        /// 该设备存入主机当前系统时间
        /// </summary>
        private Int32 time;
        /// <summary>
        /// 参数个数
        /// </summary>
        private Int16 paramNum;
        /// <summary>
        /// 参数通讯状态
        /// </summary>
        private Int16 commState;
        /// <summary>
        /// 风场参数数据数组
        /// </summary>
        private UInt32[] paramArray;

        /// <summary>
        /// 该设备存入主机当前系统时间
        /// </summary>
        public Int32 lTime
        {
            get { return time; }
            set { time = value; }
        }

        /// <summary>
        /// 参数个数
        /// </summary>
        public Int16 nParamNum
        {
            get { return paramNum; }
            set { paramNum = value; }
        }

        /// <summary>
        /// 参数通讯状态
        /// </summary>
        public Int16 nCommState
        {
            get { return commState; }
            set { commState = value; }
        }

        /// <summary>
        /// 风场参数数据数组
        /// </summary>
        public UInt32[] aulParamArray
        {
            get { return paramArray; }
            set { paramArray = value; }
        }

        public void Read(BinaryReader reader)
        {
            /// <summary>
            /// 该设备存入主机当前系统时间
            /// </summary>
            lTime = reader.ReadInt32();
            /// <summary>
            /// 参数个数
            /// </summary>
            nParamNum = reader.ReadInt16();
            /// <summary>
            /// 参数通讯状态
            /// </summary>
            nCommState = reader.ReadInt16();
            /// <summary>
            /// 风场参数数据数组
            /// </summary>
            aulParamArray = new UInt32[30];
            for (int i = 0; i < 30; i++)
            {
                aulParamArray[i] = reader.ReadUInt32();
            }
        }
    }
}
