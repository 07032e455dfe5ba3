/*
 * Produces a request buffer of the QUICKLYCONFIRM_INFO header and a trailing Int32 field, the same
 * layout as the default visitor request but a different type. The header property starts null, so
 * callers set it before calling GetBuffer.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class ST_MAINTENANCE_GET_DEFAULT_ROLE_REQ : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO m_stQuicklyConfirmInfo;
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return m_stQuicklyConfirmInfo; }
            set { m_stQuicklyConfirmInfo = value; }
        }
        private Int32 m_lRsv;
        public Int32 lRsv
        {
            get { return m_lRsv; }
            set { m_lRsv = value; }
        }

        public byte[] GetBuffer()
        {
            // The header size must match what the header's GetBuffer returns, or the Int32 copy
            // overruns or leaves a gap.
            byte[] buffer = new byte[QUICKLYCONFIRM_INFO.ObjectSize + sizeof(Int32)];
            int ofs = 0;
            byte[] tmpbuf = stQuicklyConfirmInfo.GetBuffer();
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            tmpbuf = BitConverter.GetBytes(this.lRsv);
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            return buffer;
        }
    }
}
