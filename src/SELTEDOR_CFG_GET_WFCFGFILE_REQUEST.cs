/*
 * Builds the request payload for a wind-field configuration file. The confirm block from
 * QUICKLYCONFIRM_INFO comes first, with the field ID and two single-byte selectors packed behind
 * it.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_CFG_GET_WFCFGFILE_REQUEST : IGetBuffer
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

        public byte cFileType;
        public byte cServerType;

        public SELTEDOR_CFG_GET_WFCFGFILE_REQUEST()
        {
            this.stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
        }

        /// <summary>
        /// The buffer is ObjectSize + 4 bytes, so the confirm block must serialize to exactly
        /// ObjectSize bytes. A longer block makes Buffer.BlockCopy throw; a shorter one moves the
        /// following fields forward and leaves zeros at the end. With ObjectSize = N, the ID lands
        /// at N..N+1, cFileType at N+2 and cServerType at N+3.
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

            tmpBuffer = new Byte[1];
            tmpBuffer[0] = this.cFileType;
            Buffer.BlockCopy(tmpBuffer, 0, buffer, index, tmpBuffer.Length);
            index += tmpBuffer.Length;

            tmpBuffer = new Byte[1];
            tmpBuffer[0] = this.cServerType;
            Buffer.BlockCopy(tmpBuffer, 0, buffer, index, tmpBuffer.Length);
            index += tmpBuffer.Length;

            return buffer;
        }
    }
}
