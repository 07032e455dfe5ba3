/*
 * Holds the filter fields of an event record request and packs them into a 20-byte body with
 * GetBuffer. Fields are written back to back with no padding: two Int32 times, an Int16 event
 * code, two single bytes, two Int16 values, two more single bytes and an Int16 limit. The
 * constructor presets four fields to -1 and leaves the rest at 0, so a request sent without
 * setting them still carries those -1 values.
 */
using System;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 20180209，按照V1.0C03,增加HWMSG_EVENT_RECORD_REQ包指导书变更
    /// </summary>
    public class HWMSG_EVENT_RECORD_REQ
    {
        /// <summary>
        /// lMinTime and lMaxTime are written as raw Int32 values in the first eight bytes of the
        /// body.
        /// </summary>
        private Int32 m_lMinTime;
        public Int32 lMinTime
        {
            get
            {
                return m_lMinTime;
            }
            set
            {
                m_lMinTime = value;
            }
        }

        private Int32 m_lMaxTime;
        public Int32 lMaxTime
        {
            get
            {
                return m_lMaxTime;
            }
            set
            {
                m_lMaxTime = value;
            }
        }

        private Int16 m_nEventCode;
        public Int16 nEventCode
        {
            get
            {
                return m_nEventCode;
            }
            set
            {
                m_nEventCode = value;
            }
        }

        private  SByte m_cEventType;
        public  SByte cEventType
        {
            get
            {
                return m_cEventType;
            }
            set
            {
                m_cEventType = value;
            }
        }

        private SByte m_cEventState;
        public SByte cEventState
        {
            get
            {
                return m_cEventState;
            }
            set
            {
                m_cEventState = value;
            }
        }

        private Int16 m_nWindFieldID;
        public Int16 nWindFieldID
        {
            get
            {
                return m_nWindFieldID;
            }
            set
            {
                m_nWindFieldID = value;
            }
        }

        private Int16 m_nConvFrom;
        public Int16 nConvFrom
        {
            get
            {
                return m_nConvFrom;
            }
            set
            {
                m_nConvFrom = value;
            }
        }

        private SByte m_cDevFrom;
        public SByte cDevFrom
        {
            get
            {
                return m_cDevFrom;
            }
            set
            {
                m_cDevFrom = value;
            }
        }

        /// <summary>
        /// acRsv is written as one byte at offset 17, between cDevFrom and nLimitNum.
        /// </summary>
        private SByte m_acRsv;
        public SByte acRsv
        {
            get
            {
                return m_acRsv;
            }
            set
            {
                m_acRsv = value;
            }
        }

        private Int16 m_nLimitNum;
        public Int16 nLimitNum
        {
            get
            {
                return m_nLimitNum;
            }
            set
            {
                m_nLimitNum = value;
            }
        }

        /// <summary>
        /// Four fields start at -1. GetBuffer writes the three SByte ones as 0xFF and nEventCode as
        /// the bytes FF FF, and every other field goes out as 0 unless set.
        /// </summary>
        public HWMSG_EVENT_RECORD_REQ()
        {
            cEventType = -1;
            cEventState = -1;
            cDevFrom = -1;
            nEventCode = -1;
        }

        public Byte[] GetBuffer()
        {
            // The size adds up to 20 bytes and must equal the sum of the writes below, or the
            // copies will overrun msgbody or leave trailing zeros.
            Byte[] msgbody = new Byte[4 + 4 + 2 + 1 + 1 + 2 + 2 + 1 + 1 + 2];

            // offset grows by each piece's length, so the fields land at offsets 0, 4, 8, 10, 11,
            // 12, 14, 16, 17 and 18.
            int offset = 0;

            // BitConverter writes in the host byte order (little-endian on x86/x64), so the server
            // must read little-endian.
            byte[] buf = BitConverter.GetBytes(this.lMinTime);
            System.Buffer.BlockCopy(buf, 0, msgbody, offset, buf.Length);
            offset += buf.Length;

            buf = BitConverter.GetBytes(this.lMaxTime);
            System.Buffer.BlockCopy(buf, 0, msgbody, offset, buf.Length);
            offset += buf.Length;

            buf = BitConverter.GetBytes(this.nEventCode);
            System.Buffer.BlockCopy(buf, 0, msgbody, offset, buf.Length);
            offset += buf.Length;

            // Single-byte fields are cast from SByte to byte, which keeps the bit pattern, so -1
            // becomes 255.
            buf = new byte[] { (byte)this.cEventType };
            System.Buffer.BlockCopy(buf, 0, msgbody, offset, buf.Length);
            offset += buf.Length;

            buf = new byte[] { (byte)this.cEventState };
            System.Buffer.BlockCopy(buf, 0, msgbody, offset, buf.Length);
            offset += buf.Length;

            buf = BitConverter.GetBytes(this.nWindFieldID);
            System.Buffer.BlockCopy(buf, 0, msgbody, offset, buf.Length);
            offset += buf.Length;

            buf = BitConverter.GetBytes(this.nConvFrom);
            System.Buffer.BlockCopy(buf, 0, msgbody, offset, buf.Length);
            offset += buf.Length;

            buf = new byte[] { (byte)this.cDevFrom };
            System.Buffer.BlockCopy(buf, 0, msgbody, offset, buf.Length);
            offset += buf.Length;

            buf = new byte[] { (byte)this.acRsv };
            System.Buffer.BlockCopy(buf, 0, msgbody, offset, buf.Length);
            offset += buf.Length;

            // nLimitNum fills offsets 18 and 19, ending exactly at the buffer's length.
            buf = BitConverter.GetBytes(this.nLimitNum);
            System.Buffer.BlockCopy(buf, 0, msgbody, offset, buf.Length);
            offset += buf.Length;

            return msgbody;
        }
    }
}
