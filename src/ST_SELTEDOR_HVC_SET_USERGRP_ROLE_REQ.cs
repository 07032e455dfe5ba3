/*
 * Serializes a request to set user-group roles: the QUICKLYCONFIRM_INFO header, an Int16 count, a
 * second Int16 (nRsv), then each user-group role record's bytes in list order. GetBuffer first
 * serializes every record to learn the total length, then allocates once and copies the parts in.
 * The constructor creates the header and an empty list, so GetBuffer works on a fresh instance.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class ST_SELTEDOR_HVC_SET_USERGRP_ROLE_REQ : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO m_stQuicklyConfirmInfo;
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return m_stQuicklyConfirmInfo; }
            set { m_stQuicklyConfirmInfo = value; }
        }
        /// <summary>
        /// Written as given: GetBuffer does not derive it from the list, so callers set it to the
        /// number of records they add.
        /// </summary>
        private Int16 m_nRecordNum;
        public Int16 nRecordNum 
        { 
            get { return m_nRecordNum; }
            set { m_nRecordNum = value; }
        }
        private Int16 m_nRsv;
        public Int16 nRsv
        {
            get { return m_nRsv; }
            set { m_nRsv = value; }
        }
        private List<ST_SELTEDOR_HVC_CLIENT_USERGRP_ROLE_INFO> m_stSeltedorClientUserGrpRoleInfo;
        public List<ST_SELTEDOR_HVC_CLIENT_USERGRP_ROLE_INFO> stSeltedorClientUserGrpRoleInfo
        {
            get { return m_stSeltedorClientUserGrpRoleInfo; }
            set { m_stSeltedorClientUserGrpRoleInfo = value; }
        }
        public ST_SELTEDOR_HVC_SET_USERGRP_ROLE_REQ()
        {
            m_stSeltedorClientUserGrpRoleInfo = new List<ST_SELTEDOR_HVC_CLIENT_USERGRP_ROLE_INFO>();
            this.stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
        }
        public byte[] GetBuffer()
        {
            List<byte[]> buffers = new List<byte[]>();
            int infolen = 0;
            byte[] tmpbuf = null;
            // Each record's size depends on its role count, so the records are serialized first
            // and their lengths summed; for example, two records with 1 and 3 roles add 12 + 20 =
            // 32 bytes.
            foreach(ST_SELTEDOR_HVC_CLIENT_USERGRP_ROLE_INFO info in stSeltedorClientUserGrpRoleInfo)
            {
                tmpbuf = info.GetBuffer();
                buffers.Add(tmpbuf);
                infolen += tmpbuf.Length;
            }
            byte[] buffer = new byte[sizeof(Int16) + QUICKLYCONFIRM_INFO.ObjectSize + infolen + sizeof(Int16)];
            int ofs = 0;
            tmpbuf = stQuicklyConfirmInfo.GetBuffer();
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            tmpbuf = BitConverter.GetBytes(this.nRecordNum);
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            tmpbuf = BitConverter.GetBytes(this.nRsv);
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;            
            // Records follow at offset ObjectSize + 4 and are copied from the buffers made above,
            // so each record is serialized only once.
            foreach (byte[] buf in buffers)
            {
                System.Buffer.BlockCopy(buf, 0, buffer, ofs, buf.Length);
                ofs += buf.Length;
            }
            return buffer;
        }
    }
}
