/*
 * Builds the payload that reports a user's confirmation of a diagnosis.
 * SELTEDOR_SET_DIAGNOSIS_USER_CONFIRM_REQUEST packs the confirm block, then the bytes from
 * HWMSG_SET_DIAGNOSIS_USER_CONFIRM_REQ.GetBuffer. The outer buffer assumes that inner layout of 8
 * header bytes plus the fixed comment area.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_SET_DIAGNOSIS_USER_CONFIRM_REQUEST : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO _stQuicklyConfirmInfo;
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return _stQuicklyConfirmInfo; }
            set { _stQuicklyConfirmInfo = value; }
        }

        private HWMSG_SET_DIAGNOSIS_USER_CONFIRM_REQ _stHwMsgDiagnosisUserConfirmReq;
        public HWMSG_SET_DIAGNOSIS_USER_CONFIRM_REQ stHwMsgDiagnosisUserConfirmReq
        {
            get { return _stHwMsgDiagnosisUserConfirmReq; }
            set { _stHwMsgDiagnosisUserConfirmReq = value; }
        }

        public SELTEDOR_SET_DIAGNOSIS_USER_CONFIRM_REQUEST()
        {
            this.stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
            this.stHwMsgDiagnosisUserConfirmReq = new HWMSG_SET_DIAGNOSIS_USER_CONFIRM_REQ();
        }

        /// <summary>
        /// With ObjectSize = N, the inner 308-byte block occupies N..N+307, so the outer allocation
        /// is filled exactly when the confirm block yields N bytes.
        /// </summary>
        public byte[] GetBuffer()
        {
            Byte[] buffer = new Byte[QUICKLYCONFIRM_INFO.ObjectSize + Global.DIAG_COMMENT_TEXT_LEN + 8];
            int index = 0;
            Byte[] tmpBuffer = this.stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(tmpBuffer, 0, buffer, index, tmpBuffer.Length);
            index += tmpBuffer.Length;

            tmpBuffer = this.stHwMsgDiagnosisUserConfirmReq.GetBuffer();
            Buffer.BlockCopy(tmpBuffer, 0, buffer, index, tmpBuffer.Length);
            index += tmpBuffer.Length;
            return buffer;
        }
    }

    public class Global
    {
        /// <summary>
        /// The fixed comment width on the wire. Both buffer sizes in this file depend on it.
        /// </summary>
        public const int DIAG_COMMENT_TEXT_LEN = 300;
    }

    public class HWMSG_SET_DIAGNOSIS_USER_CONFIRM_REQ
    {
        private Int16 _nWindFieldID;
        public Int16 nWindFieldID
        {
            get { return _nWindFieldID; }
            set { _nWindFieldID = value; }
        }

        private Int16 _nIsResultRight;
        public Int16 nIsResultRight
        {
            get { return _nIsResultRight; }
            set { _nIsResultRight = value; }
        }

        public Int32 lIdentifyCode;

        public byte[] acCommentText;

        /// <summary>
        /// Every numeric field starts at -1, which BitConverter writes as all-ones bytes (FF FF for
        /// each Int16). acCommentText is left null and must be set before GetBuffer.
        /// </summary>
        public HWMSG_SET_DIAGNOSIS_USER_CONFIRM_REQ()
        {
            this.nWindFieldID = -1;
            this.nIsResultRight = -1;
            this.lIdentifyCode = -1;
        }

        /// <summary>
        /// The layout is nWindFieldID at 0..1, nIsResultRight at 2..3, lIdentifyCode at 4..7, and
        /// the comment from 8 onward.
        /// </summary>
        public byte[] GetBuffer()
        {
            Byte[] buffer = new Byte[8 +Global.DIAG_COMMENT_TEXT_LEN];
            int index = 0;
            Byte[] tmpBuffer = BitConverter.GetBytes(this.nWindFieldID);
            Buffer.BlockCopy(tmpBuffer, 0, buffer, index, tmpBuffer.Length);
            index += tmpBuffer.Length;

            tmpBuffer = BitConverter.GetBytes(this.nIsResultRight);
            Buffer.BlockCopy(tmpBuffer, 0, buffer, index, tmpBuffer.Length);
            index += tmpBuffer.Length;

            tmpBuffer = BitConverter.GetBytes(this.lIdentifyCode);
            Buffer.BlockCopy(tmpBuffer, 0, buffer, index, tmpBuffer.Length);
            index += tmpBuffer.Length;

            // acCommentText must be non-null and at most 300 bytes. A 10-byte comment fills bytes
            // 8..17 and leaves 18..307 as zeros, while a longer array makes Buffer.BlockCopy throw
            // ArgumentException.
            Buffer.BlockCopy(acCommentText, 0, buffer, index, acCommentText.Length);
            index += acCommentText.Length;

            return buffer;
        }
    }
}
