/*
 * Builds a wind-field list request made of the quick-confirm block followed by a 4-byte reserved
 * integer.
 */
using System;
using System.Text;
using Zaltetec.Monitoring.Utility;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_WINDFIELDLIST_REQUEST : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO QuicklyConfirmInfo;
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return QuicklyConfirmInfo; }
            set { QuicklyConfirmInfo = value; }
        }

        private Int32 Rsvd;
        public Int32 Rsv
        {
            get { return Rsvd; }
            set { Rsvd = value; }
        }

        public SELTEDOR_GET_WINDFIELDLIST_REQUEST()
        {
            // Creating the confirm block here gives GetBuffer an object to serialise even if the
            // caller never assigns one.
            this.stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
        }

        public byte[] GetBuffer()
        {
            // ObjectSize plus 4 bytes for Rsv, written with BitConverter's native byte order.
            byte[] data = new byte[QUICKLYCONFIRM_INFO.ObjectSize + 4];
            int position = 0;
            byte[] buff = this.stQuicklyConfirmInfo.GetBuffer();
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            buff = BitConverter.GetBytes(this.Rsv);
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            return data;
        }
    };
}
