/*
 * Builds the request payload for an active-power curve: the confirm block followed by two 16-bit
 * IDs, for ObjectSize + 4 bytes in all.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_ACTIVEPOWER_CURVE_REQUEST : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO _stQuicklyConfirmInfo;
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return _stQuicklyConfirmInfo; }
            set { _stQuicklyConfirmInfo = value; }
        }

        private Int16 _nWindFieldID;
        public Int16 nWindFieldID
        {
            get { return _nWindFieldID; }
            set { _nWindFieldID = value; }
        }

        private Int16 _nConvID;
        public Int16 nConvID
        {
            get { return _nConvID; }
            set { _nConvID = value; }
        }

        public SELTEDOR_GET_ACTIVEPOWER_CURVE_REQUEST()
        {
            this.stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
        }

        /// <summary>
        /// Fields are copied at a running index. For ObjectSize = N, the layout is N bytes of
        /// confirm block, then nWindFieldID at N..N+1 and nConvID at N+2..N+3. BitConverter emits
        /// each Int16 in host byte order, so a value of 1 becomes bytes 01 00 on a little-endian
        /// machine.
        /// </summary>
        public byte[] GetBuffer()
        {
            Byte[] buffer = new Byte[4 + QUICKLYCONFIRM_INFO.ObjectSize];
            int index = 0;
            Byte[] tmpBuffer = this.stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(tmpBuffer, 0, buffer, index, tmpBuffer.Length);
            index += tmpBuffer.Length;

            tmpBuffer = BitConverter.GetBytes(this.nWindFieldID);
            Buffer.BlockCopy(tmpBuffer, 0, buffer, index, tmpBuffer.Length);
            index += tmpBuffer.Length;

            tmpBuffer = BitConverter.GetBytes(this.nConvID);
            Buffer.BlockCopy(tmpBuffer, 0, buffer, index, tmpBuffer.Length);
            index += tmpBuffer.Length;
            return buffer;
        }
    }
}
