/*
 * Serializes a request carrying a company list: the confirm-code block, a 32-bit version, 16-bit
 * count and reserved fields, then the 72-byte encoding of each CompanyInfo. The company records
 * are encoded first so that their total length can size the output, then every part is copied in
 * order, with BitConverter in host byte order. CompanyNumber drives both loops, not
 * CompanyInfo.Count, so the two must agree.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 设置厂家信息列表
    /// id:0x80610024
    /// </summary>
    public class SELTEDOR_SET_COMPANYLIST_REQUEST : IGetBuffer
    {
        /// <summary>
        /// 确认码信息
        /// </summary>
        private QUICKLYCONFIRM_INFO quicklyConfirmInfo;

        /// <summary>
        /// 厂家信息列表版本号
        /// </summary>
        private int version;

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
        /// 确认码信息
        /// </summary>
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return quicklyConfirmInfo; }
            set { quicklyConfirmInfo = value; }
        }

        /// <summary>
        /// 厂家信息列表版本号
        /// </summary>
        public int Version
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

        public SELTEDOR_SET_COMPANYLIST_REQUEST()
        {

        }

        /// <summary> 
        /// 序列化 
        /// </summary> 
        /// <returns></returns> 
        public byte[] GetBuffer()
        {
            // With a count of zero or less nothing is built and null is returned instead of a
            // payload holding only the fixed fields.
            if (CompanyNumber > 0)
            {
                List<byte[]> buffers = new List<byte[]>();
                int length = 0;
                // The list is indexed up to CompanyNumber, so it must hold at least that many
                // entries or the indexer throws ArgumentOutOfRangeException; entries past the
                // count are left out.
                for (int i = 0; i < CompanyNumber; i++)
                {
                    byte[] info = this.CompanyInfo[i].GetBuffer();
                    length += info.Length;
                    buffers.Add(info);
                }
                // The 8 covers version (4), count (2) and reserved (2); for two companies the size
                // is 8 + 144 + ObjectSize.
                byte[] buff = new byte[8 + length + QUICKLYCONFIRM_INFO.ObjectSize];
                int offset = 0;
                // stQuicklyConfirmInfo has no default in this class, so it must be assigned before
                // this call.
                byte[] tempBuff = this.stQuicklyConfirmInfo.GetBuffer();
                Buffer.BlockCopy(tempBuff, 0, buff, offset, tempBuff.Length);
                offset = offset + tempBuff.Length;

                tempBuff = BitConverter.GetBytes(this.Version);
                Buffer.BlockCopy(tempBuff, 0, buff, offset, tempBuff.Length);
                offset = offset + tempBuff.Length;

                tempBuff = BitConverter.GetBytes(this.CompanyNumber);
                Buffer.BlockCopy(tempBuff, 0, buff, offset, tempBuff.Length);
                offset = offset + tempBuff.Length;

                tempBuff = BitConverter.GetBytes(this.Rsv);
                Buffer.BlockCopy(tempBuff, 0, buff, offset, tempBuff.Length);
                offset = offset + tempBuff.Length;

                // Copies the encodings prepared above in list order, each record following the
                // previous one with no gaps.
                for (int i = 0; i < CompanyNumber; i++)
                {
                    tempBuff = buffers[i];
                    Buffer.BlockCopy(tempBuff, 0, buff, offset, tempBuff.Length);
                    offset = offset + tempBuff.Length;
                }
                return buff;
            }
            else
            {
                return null;
            }
        }
    }
}
