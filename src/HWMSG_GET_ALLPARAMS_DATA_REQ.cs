/*
 * Joins a quick-confirm block and a GET_ALLPARAMS_DATA_REQ body into one buffer, with the confirm
 * block first.
 */
using System;

namespace Zaltetec.Monitoring.Client
{
    public class HWMSG_GET_ALLPARAMS_DATA_REQ : IGetBuffer
    {
        QUICKLYCONFIRM_INFO stQuicklyConfirmInfo_;
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return stQuicklyConfirmInfo_; }
            set { stQuicklyConfirmInfo_ = value; }
        }

        GET_ALLPARAMS_DATA_REQ stGetAllParamDataReq_;
        public GET_ALLPARAMS_DATA_REQ stGetAllParamDataReq
        {
            get { return stGetAllParamDataReq_; }
            set { stGetAllParamDataReq_ = value; }
        }

        /// <summary>
        /// Both parts are created up front so that GetBuffer can run without further setup.
        /// </summary>
        public HWMSG_GET_ALLPARAMS_DATA_REQ()
        {
            stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
            stGetAllParamDataReq = new GET_ALLPARAMS_DATA_REQ();
        }

        public byte[] GetBuffer()
        {
            // The buffer is sized from the two ObjectSize values, but the copies use the real
            // length of each GetBuffer result. A longer result makes BlockCopy throw, and a
            // shorter one leaves zero bytes at the end.
            int nLen = GET_ALLPARAMS_DATA_REQ.ObjectSize;
            nLen += QUICKLYCONFIRM_INFO.ObjectSize;

            byte[] tmpBuff = new byte[nLen];

            int nOffset = 0;
            byte[] tmpBytes = stQuicklyConfirmInfo.GetBuffer();
            System.Buffer.BlockCopy(tmpBytes, 0, tmpBuff, nOffset, tmpBytes.Length);

            nOffset += tmpBytes.Length;
            tmpBytes = stGetAllParamDataReq.GetBuffer();
            System.Buffer.BlockCopy(tmpBytes, 0, tmpBuff, nOffset, tmpBytes.Length);

            nOffset += tmpBytes.Length;

            return tmpBuff;

        }

    }
}
