/*
 * Decodes the company list reply: a 32-bit version, a 16-bit count and a 16-bit reserved field,
 * then count CompanyInfo records read back to back from the same reader. Each CompanyInfo consumes
 * 72 bytes, so the body spans 8 + 72 × count bytes; three companies take 224 bytes.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 获取厂家信息列表
    /// id:0x80610026
    /// </summary>
    public class SELTEDOR_GET_COMPANYLIST_RESPONSE : IResponse
    {
        /// <summary>
        /// 厂家信息列表版本号
        /// </summary>
        private Int32 version;

        /// <summary>
        /// 厂家数量
        /// </summary>
        private Int16 companyNumber;

        /// <summary>
        /// 预留字段
        /// </summary>
        private Int16 rsv;

        /// <summary>
        /// 厂家信息列表
        /// </summary>
        private List<CompanyInfo> companyInfo;

        /// <summary>
        /// 厂家信息列表版本号
        /// </summary>
        public Int32 Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>
        /// 厂家数量
        /// </summary>
        public Int16 CompanyNumber
        {
            get { return companyNumber; }
            set { companyNumber = value; }
        }

        /// <summary>
        /// 预留字段
        /// </summary>
        public Int16 Rsv
        {
            get { return rsv; }
            set { rsv = value; }
        }

        /// <summary>
        /// 厂家信息列表
        /// </summary>
        public List<CompanyInfo> CompanyInfo
        {
            get { return companyInfo; }
            set { companyInfo = value; }
        }

        public void Read(BinaryReader reader)
        {
            Version = reader.ReadInt32();
            CompanyNumber = reader.ReadInt16();
            Rsv = reader.ReadInt16();
            this.CompanyInfo = new List<Client.CompanyInfo>();
            // A zero or negative CompanyNumber reads no records and leaves an empty, non-null
            // list.
            for (int i = 0; i < CompanyNumber; i++)
            {
                // Each record's 64-byte name is decoded as UTF-8 with NUL characters stripped, so
                // shorter names come back without their padding.
                CompanyInfo info = new CompanyInfo();
                info.Read(reader);
                this.CompanyInfo.Add(info);
            }
        }

    }
}
