/*
 * Decodes a block of per-turbine parameter records: a 16-bit count and a 16-bit reserved value
 * come first, then that many CONV_BASIC_PARAM records, each reading its own fields and parameter
 * array from the same reader in sequence.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 风机组的参数结构体
    /// id:0x80110001
    /// </summary>
    public class CONV_BASIC_PARAMS
    {
        /// <summary>
        /// 风力发电机组个数
        /// </summary>
        private Int16 convNum;
        /// <summary>
        /// 预留
        /// </summary>
        private Int16 rsv;
        /// <summary>
        /// 风电机组的参数数组
        /// </summary>
        private List<CONV_BASIC_PARAM> convBasicParam;

        /// <summary>
        /// 风力发电机组个数
        /// </summary>
        public Int16 nConvNum
        {
            get { return convNum; }
            set { convNum = value; }
        }

        /// <summary>
        /// 预留
        /// </summary>
        public Int16 nRsv
        {
            get { return rsv; }
            set { rsv = value; }
        }

        /// <summary>
        /// 风电机组的参数数组
        /// </summary>
        public List<CONV_BASIC_PARAM> stConvBasicParam
        {
            get { return convBasicParam; }
            set { convBasicParam = value; }
        }

        public void Read(BinaryReader reader)
        {
            /// <summary>
            /// 风力发电机组个数
            /// </summary>
            nConvNum = reader.ReadInt16();
            /// <summary>
            /// 预留
            /// </summary>
            nRsv = reader.ReadInt16();
            /// <summary>
            /// 风电机组的参数数组
            /// </summary>
            stConvBasicParam = new List<CONV_BASIC_PARAM>();
            // A zero or negative nConvNum skips the loop, so stConvBasicParam is left empty rather
            // than null.
            for (int i = 0; i < nConvNum; i++)
            {
                // Each record takes 24 fixed bytes plus 4 per parameter from the shared reader, so
                // a turbine with 10 parameters uses 64 bytes and the next record starts right
                // after them.
                CONV_BASIC_PARAM param = new CONV_BASIC_PARAM();
                param.Read(reader);
                stConvBasicParam.Add(param);
            }
        }
    }
}
