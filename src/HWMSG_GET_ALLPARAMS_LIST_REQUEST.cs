/*
 * Builds a whole request message: a QUICKLYCONFIRM_INFO header block followed by the 16-byte
 * GET_ALLPARAMS_LIST_REQ body. The constructor creates both parts, so GetBuffer works on a fresh
 * instance; callers fill in the fields and then call GetBuffer through IGetBuffer.
 */
using System;

namespace Zaltetec.Monitoring.Client
{
    public class HWMSG_GET_ALLPARAMS_LIST_REQUEST : IGetBuffer
    {

        private QUICKLYCONFIRM_INFO m_stQuicklyConfirmInfo;
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return m_stQuicklyConfirmInfo; }
            set { m_stQuicklyConfirmInfo = value; }
        }

        private GET_ALLPARAMS_LIST_REQ m_stGetAllParamListReq;
        public GET_ALLPARAMS_LIST_REQ stGetAllParamListReq
        {
            get { return m_stGetAllParamListReq; }
            set { m_stGetAllParamListReq = value; }
        }

        public HWMSG_GET_ALLPARAMS_LIST_REQUEST()
        {
            this.stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
            this.stGetAllParamListReq = new GET_ALLPARAMS_LIST_REQ();
        }
        public byte[] GetBuffer()
        {
            // Sized from the two ObjectSize values, so each part's GetBuffer must return exactly
            // its ObjectSize bytes, or the second copy lands in the wrong place or overruns.
            byte[] buffer = new byte[QUICKLYCONFIRM_INFO.ObjectSize + GET_ALLPARAMS_LIST_REQ.ObjectSize];
            int ofs = 0;
            byte[] tmpbuf = stQuicklyConfirmInfo.GetBuffer();
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            tmpbuf = stGetAllParamListReq.GetBuffer();
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            return buffer;
        }
    }
}
