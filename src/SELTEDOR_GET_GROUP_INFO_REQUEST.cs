using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_GROUP_INFO_REQUEST : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO _stQuicklyConfirmInfo;
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return _stQuicklyConfirmInfo; }
            set { _stQuicklyConfirmInfo = value; }
        }

        private Int32 _rsv;
        public Int32 Rsv
        {
            get { return _rsv; }
            set { _rsv = value; }
        }

        /// <summary>
        /// The layout is the confirm block followed by a 4-byte Rsv. BitConverter writes it in
        /// machine byte order, which is little-endian on x86/x64.
        /// </summary>
        public byte[] GetBuffer()
        {
            // The 4 extra bytes hold exactly the Int32 Rsv.
            Byte[] buffer = new Byte[4 + QUICKLYCONFIRM_INFO.ObjectSize];
            int index = 0;
            // stQuicklyConfirmInfo is not created by a constructor here, so it must be set before
            // GetBuffer is called or this call fails.
            Byte[] tmpBuffer = this.stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(tmpBuffer, 0, buffer, index, tmpBuffer.Length);
            index += tmpBuffer.Length;

            tmpBuffer = BitConverter.GetBytes(this.Rsv);
            Buffer.BlockCopy(tmpBuffer, 0, buffer, index, tmpBuffer.Length);
            index += tmpBuffer.Length;
            return buffer;
        }
    }
}
