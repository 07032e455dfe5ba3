/*
 * Serializes a 128-byte system version block. It writes eleven unsigned 32-bit version numbers in
 * declaration order, covering the protocol, resource, company list, wind farm list, turbine list,
 * user list, parameter relation, server maintenance protocol, center strategy, center basic
 * configuration and wind farm parameter configuration. These are followed by 21 reserved 32-bit
 * values. The block size works out as 11 × 4 + 21 × 4 = 44 + 84 = 128, exactly ObjectSize.
 * BitConverter writes each value in the host's byte order, which is little-endian on common
 * platforms. Unlike the protocol version block, these members are public fields, not properties.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 系统版本信息
    /// </summary>
    public class SYSTERM_VERSION_INFO
    {
        /// <summary>
        /// 协议版本
        /// </summary>
        public uint ulProtocalVer;
        /// <summary>
        /// 资源版本
        /// </summary>
        public uint ulResourceVer;
        /// <summary>
        /// 公司列表
        /// </summary>
        public uint ulCompanylistVer;
        /// <summary>
        /// 风场列表
        /// </summary>
        public uint ulWindFieldListVer;
        /// <summary>
        /// 风机列表
        /// </summary>
        public uint ulWindTurbineListVer;
        /// <summary>
        /// 用户列表
        /// </summary>
        public uint ulUserListVer;
        /// <summary>
        /// 参数关系表
        /// </summary>
        public uint ulParamRelationVer;
        /// <summary>
        /// WFSERVER协议
        /// </summary>
        public uint ulWFServerMntrProtocalVer;
        /// <summary>
        /// 中心端策略
        /// </summary>
        public uint ulAppParamListVer;
        /// <summary>
        /// 中心端基础配置
        /// </summary>
        public uint ulCenterBasicCfgVer;
        /// <summary>
        /// 风场参数配置
        /// </summary>
        public uint ulWFParamCfgVer;
        /// <summary>
        /// 预留
        /// </summary>
        public uint[] aulRsv;

        public SYSTERM_VERSION_INFO()
        {
            // 21 reserved values bring the block to 128 bytes. GetBuffer indexes 0 to 20 directly,
            // so a shorter replacement array throws and entries past 20 are ignored.
            aulRsv = new uint[21];
        }
        /// <summary>
        /// The order of the writes below defines the wire layout. Inserting or reordering a field
        /// shifts every later offset and changes the byte total, which is checked against
        /// ObjectSize.
        /// </summary>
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
            temp = BitConverter.GetBytes(ulCompanylistVer);
            Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;
            temp = BitConverter.GetBytes(ulWindFieldListVer);
            Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;
            temp = BitConverter.GetBytes(ulWindTurbineListVer);
            Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;
            temp = BitConverter.GetBytes(ulUserListVer);
            Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;
            temp = BitConverter.GetBytes(ulParamRelationVer);
            Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;
            temp = BitConverter.GetBytes(ulWFServerMntrProtocalVer);
            Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;
            temp = BitConverter.GetBytes(ulAppParamListVer);
            Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;
            temp = BitConverter.GetBytes(ulCenterBasicCfgVer);
            Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;
            temp = BitConverter.GetBytes(ulWFParamCfgVer);
            Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;
            // The reserved area runs from offset 44 to 128. The count is fixed at 21 and does not
            // follow aulRsv.Length.
            for (int index = 0; index < 21; ++index)
            {
                temp = BitConverter.GetBytes(aulRsv[index]);
                Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
                currentCount += temp.Length;
            }

            return data;
        }
        /// <summary>
        /// ObjectSize is a mutable static. Setting it below 128 makes the copies throw, and setting
        /// it higher leaves trailing zero bytes.
        /// </summary>
        public static int ObjectSize = 128;
    }
}
