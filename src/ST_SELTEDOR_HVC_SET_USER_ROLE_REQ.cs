/*
 * Serializes a user-role setting request: the confirm-code block, a 16-bit record count, a 16-bit
 * reserved value, then each role record's own encoding in list order. Records are encoded first so
 * that their combined length can size the output. The constructor supplies an empty confirm block
 * and an empty list, so neither is null on a new instance.
 */
using Zaltetec.Monitoring.Utility;
using System;
using System.Collections.Generic;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 设置用户角色信息请求
    /// id:0x80310007
    /// </summary>
    public class ST_SELTEDOR_HVC_SET_USER_ROLE_REQ : IGetBuffer
    {
        // 确认码信息
        private QUICKLYCONFIRM_INFO quicklyConfirmInfo;

        // 记录数
        private Int16 recordNum;

        // 预留
        private Int16 rsv;

        // 用户角色信息
        private List<ST_SELTEDOR_HVC_CLIENT_USER_ROLE_INFO> clientUserRoleInfo;

        /// <summary>
        /// 确认码信息
        /// </summary>
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return quicklyConfirmInfo; }
            set { quicklyConfirmInfo = value; }
        }

        /// <summary>
        /// 记录数
        /// </summary>
        public Int16 nRecordNum
        {
            get { return recordNum; }
            set { recordNum = value; }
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
        /// 用户角色信息
        /// </summary>
        public List<ST_SELTEDOR_HVC_CLIENT_USER_ROLE_INFO> stSeltedorClientUserRoleInfo
        {
            get { return clientUserRoleInfo; }
            set { clientUserRoleInfo = value; }
        }

        public ST_SELTEDOR_HVC_SET_USER_ROLE_REQ()
        {
            stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
            stSeltedorClientUserRoleInfo = new List<ST_SELTEDOR_HVC_CLIENT_USER_ROLE_INFO>();
        }
        public Byte[] GetBuffer()
        {
            List<Byte[]> buffers = new List<Byte[]>();
            int length = 0;

            // 用户角色信息
            Byte[] bufferTemp = null;
            // Every element of the list is written whatever nRecordNum holds; the count is sent as
            // set and is not derived from the list.
            foreach (var item in stSeltedorClientUserRoleInfo)
            {
                bufferTemp = item.GetBuffer();
                buffers.Add(bufferTemp);
                length = length + bufferTemp.Length;
            }

            // The 4 covers the two Int16 fields; with role records totalling 60 bytes the array
            // holds ObjectSize + 64 bytes.
            Byte[] buffer = new Byte[4 + QUICKLYCONFIRM_INFO.ObjectSize + length];
            int offset = 0;

            // 确认码信息
            bufferTemp = stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(bufferTemp, 0, buffer, offset, bufferTemp.Length);
            offset += bufferTemp.Length;

            // 记录数
            bufferTemp = BitConverter.GetBytes(nRecordNum);
            Buffer.BlockCopy(bufferTemp, 0, buffer, offset, bufferTemp.Length);
            offset += bufferTemp.Length;

            // 预留
            bufferTemp = BitConverter.GetBytes(nRsv);
            Buffer.BlockCopy(bufferTemp, 0, buffer, offset, bufferTemp.Length);
            offset += bufferTemp.Length;

            // 用户角色信息
            foreach (Byte[] item in buffers)
            {
                // Records follow the 4-byte count and reserved fields back to back, with no
                // separators or per-record lengths.
                Buffer.BlockCopy(item, 0, buffer, offset, item.Length);
                offset += item.Length;
            }

            return buffer;
        }
    }
}
