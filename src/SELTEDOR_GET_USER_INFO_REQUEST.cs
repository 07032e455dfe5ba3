/*
 * Builds the user-info request payload: the confirm block followed by a 4-byte reserved Int32 that
 * the constructor sets to 0.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_USER_INFO_REQUEST : IGetBuffer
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
        /// The constructor does not create stQuicklyConfirmInfo. It must be assigned before
        /// GetBuffer, which otherwise throws on the null reference.
        /// </summary>
        public SELTEDOR_GET_USER_INFO_REQUEST()
        {
            this.Rsv = 0;
        }

        /// <summary>
        /// The total size is ObjectSize + 4, and Rsv occupies the last four bytes.
        /// </summary>
        public byte[] GetBuffer()
        {
            Byte[] buffer = new Byte[QUICKLYCONFIRM_INFO.ObjectSize + 4];
            int index = 0;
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
