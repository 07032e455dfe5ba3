/*
 * Pairs an Int32 user-group id with an ST_ROLE_INFO block and moves the pair to and from bytes.
 * Read consumes the id and then lets a new ST_ROLE_INFO read itself from the same reader, so
 * records can be read back to back. GetBuffer writes the two parts in the same order.
 */
using System;
using System.Text;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class ST_SELTEDOR_HVC_CLIENT_USERGRP_ROLE_INFO
    {
        private Int32 m_lUserGrpID;
        public Int32 lUserGrpID
        {
            get { return m_lUserGrpID; }
            set { m_lUserGrpID = value; }
        }
        private ST_ROLE_INFO m_stRoleInfo;
        public ST_ROLE_INFO stRoleInfo
        {
            get { return m_stRoleInfo; }
            set { m_stRoleInfo = value; }
        }
        public void Read(BinaryReader reader)
        {
            this.lUserGrpID = reader.ReadInt32();
            // A fresh ST_ROLE_INFO is made on each Read, so a reused instance does not keep roles
            // from an earlier record.
            this.stRoleInfo = new ST_ROLE_INFO();
            this.stRoleInfo.Read(reader);
        }
        public byte[] GetBuffer()
        {
            // Int32 group id, then the role block (Int32 count and one Int32 per role);
            // e.g. 3 roles give 4+4+12 = 20 bytes.
            byte[] buffer = new byte[sizeof(Int32) * 2 + this.stRoleInfo.lRoleNum * sizeof(Int32)];
            int ofs = 0;
            byte[] tmpbuf = BitConverter.GetBytes(lUserGrpID);
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            tmpbuf = this.stRoleInfo.GetBuffer();
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            return buffer;
        }
    }
}
