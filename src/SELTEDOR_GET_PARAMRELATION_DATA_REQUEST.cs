/*
 * Serializes a request made of the QUICKLYCONFIRM_INFO header and three fixed fields: an Int32
 * version and two Int16 values. Unlike HWMSG_GET_ALLPARAMS_LIST_REQUEST, the constructor does not
 * create the header, so stQuicklyConfirmInfo must be assigned before GetBuffer; otherwise the
 * header call throws a NullReferenceException.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_PARAMRELATION_DATA_REQUEST : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO m_stQuicklyConfirmInfo;
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return m_stQuicklyConfirmInfo; }
            set { m_stQuicklyConfirmInfo = value; }
        }
        private Int32 m_Version;
        public Int32 Version
        {
            get { return m_Version; }
            set { m_Version = value; }
        }
        private Int16 m_nCompanyIdentifier;
        public Int16 CompanyIdentifier
        {
            get { return m_nCompanyIdentifier; }
            set { m_nCompanyIdentifier = value; }
        }
        private Int16 m_Rsv;
        public Int16 Rsv
        {
            get { return m_Rsv; }
            set { m_Rsv = value; }
        }

        public SELTEDOR_GET_PARAMRELATION_DATA_REQUEST()
        {
            // Defaults the version to 1; callers may overwrite it before serializing.
            this.Version = 0x00000001;
        }
        public byte[] GetBuffer()
        {
            // Sized as one Int32 and two Int16 after the header.
            byte[] buffer = new byte[QUICKLYCONFIRM_INFO.ObjectSize + sizeof(Int32) + sizeof(Int16) + sizeof(Int16)];
            int ofs = 0;
            byte[] tmpbuf = stQuicklyConfirmInfo.GetBuffer();
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            // The body follows the header at offset QUICKLYCONFIRM_INFO.ObjectSize: the version
            // takes 4 bytes and the two Int16 values 2 bytes each, 8 bytes in all, in machine byte
            // order.
            tmpbuf = BitConverter.GetBytes(this.Version);
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            tmpbuf = BitConverter.GetBytes(this.CompanyIdentifier);
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            tmpbuf = BitConverter.GetBytes(this.Rsv);
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            return buffer;
        }
    }
}
