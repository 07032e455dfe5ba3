/*
 * Packs a fixed 16-byte request record: two Int32 time bounds, two Int16 values and an Int32 code,
 * in that order. Each value is written with BitConverter, so it uses the machine's byte order,
 * which is little-endian on common .NET hosts. GetBuffer is the record's only output, and
 * HWMSG_GET_ALLPARAMS_LIST_REQUEST places its result after a header.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class GET_ALLPARAMS_LIST_REQ
    {
        /// <summary>
        /// Must equal the sum of the field widths, 4+4+2+2+4 = 16; adding a field without raising
        /// it makes the last BlockCopy run past the array and throw.
        /// </summary>
        public static int ObjectSize = 16;
        private Int32 m_lMinTime;
        public Int32 lMinTime { get { return m_lMinTime; } set { m_lMinTime = value; } }
        private Int32 m_lMaxTime;
        public Int32 lMaxTime { get { return m_lMaxTime; } set { m_lMaxTime = value; } }
        private Int16 m_nWindFieldID;
        public Int16 nWindFieldID { get { return m_nWindFieldID; } set { m_nWindFieldID = value; } }
        private Int16 m_nConvFrom;
        public Int16 nConvFrom { get { return m_nConvFrom; } set { m_nConvFrom = value; } }
        private Int32 m_lFileIdentifyCode;
        public Int32 lFileIdentifyCode { get { return m_lFileIdentifyCode; } set { m_lFileIdentifyCode = value; } }

        public byte[] GetBuffer()
        {
            byte[] buffer = new byte[ObjectSize];
            // ofs advances by each field's width, so the fields land at offsets 0, 4, 8, 10 and
            // 12.
            int ofs = 0;
            byte[] tmpbuf = BitConverter.GetBytes(this.lMinTime);
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            tmpbuf = BitConverter.GetBytes(this.lMaxTime);
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            tmpbuf = BitConverter.GetBytes(this.nWindFieldID);
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            tmpbuf = BitConverter.GetBytes(this.nConvFrom);
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            tmpbuf = BitConverter.GetBytes(this.lFileIdentifyCode);
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            return buffer;
        }
    }
}
