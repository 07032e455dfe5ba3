using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 风场视图所需参数响应
    /// id:0x80110002
    /// </summary>
    public class SELTEDOR_GET_WINDFIELD_VIEWPARAM_RESPONSE : IResponse
    {
        /// <summary>
        /// 风场ID
        /// </summary>
        private Int16 windFieldID;
        /// <summary>
        /// 数据状态 
        /// </summary>
        private Byte dataStatus;
        /// <summary>
        /// 预留 
        /// </summary>
        private Byte rsv;
        /// <summary>
        /// 服务器软件版本
        /// </summary>
        private Int32 serProVer;
        /// <summary>
        /// 风场参数结构体
        /// </summary>
        private WINDFIELD_BASIC_PARAMS windFieldBasicParams;
        /// <summary>
        /// 风机参数结构体
        /// </summary>
        private CONV_BASIC_PARAMS convBasicParams;

        /// <summary>
        /// 风场ID
        /// </summary>
        public Int16 nWindFieldID
        {
            get { return windFieldID; }
            set { windFieldID = value; }
        }

        /// <summary>
        /// 数据状态 
        /// </summary>
        public Byte cDataStatus
        {
            get { return dataStatus; }
            set { dataStatus = value; }
        }

        /// <summary>
        /// 预留 
        /// </summary>
        public Byte cRsv
        {
            get { return rsv; }
            set { rsv = value; }
        }

        /// <summary>
        /// 服务器软件版本
        /// </summary>
        public Int32 lSerProVer
        {
            get { return serProVer; }
            set { serProVer = value; }
        }

        /// <summary>
        /// 风场参数结构体
        /// </summary>
        public WINDFIELD_BASIC_PARAMS stWindFiledBasicParams
        {
            get { return windFieldBasicParams; }
            set { windFieldBasicParams = value; }
        }

        /// <summary>
        /// 风机参数结构体
        /// </summary>
        public CONV_BASIC_PARAMS stConvBasicParams
        {
            get { return convBasicParams; }
            set { convBasicParams = value; }
        }

        /// <summary>
        /// Field order here is the wire order. The reserved byte must be consumed even though it is
        /// unused, or every later field shifts.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            /// <summary>
            /// 风场ID
            /// </summary>
            nWindFieldID = reader.ReadInt16();
            /// <summary>
            /// 数据状态 
            /// </summary>
            cDataStatus = reader.ReadByte();
            /// <summary>
            /// 预留 
            /// </summary>
            cRsv = reader.ReadByte();
            /// <summary>
            /// 服务器软件版本
            /// </summary>
            lSerProVer = reader.ReadInt32();
            /// <summary>
            /// 风场参数结构体
            /// </summary>
            stWindFiledBasicParams = new WINDFIELD_BASIC_PARAMS();
            // The farm block is read before the turbine block because they are consecutive on the
            // wire and the farm block has a fixed size.
            stWindFiledBasicParams.Read(reader);
            /// <summary>
            /// 风机参数结构体
            /// </summary>
            stConvBasicParams = new CONV_BASIC_PARAMS();
            stConvBasicParams.Read(reader);
        }
    }
}
