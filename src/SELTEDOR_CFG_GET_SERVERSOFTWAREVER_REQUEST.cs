/*
 * Builds a version-query request made of the quick-confirm block followed by a 4-byte reserved
 * integer.
 */
using System;
using System.Text;
using Zaltetec.Monitoring.Utility;

namespace Zaltetec.Monitoring.Client
{
    // 检查服务端各组件版本的请求
    public class SELTEDOR_CFG_GET_SERVERSOFTWAREVER_REQUEST : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO QuicklyConfirmInfo;
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return QuicklyConfirmInfo; }
            set { QuicklyConfirmInfo = value; }
        }

        private Int32 Rsv;
        public Int32 lRsv
        {
            get { return Rsv; }
            set { Rsv = value; }
        }

        public byte[] GetBuffer()
        {
            // ObjectSize plus 4 for lRsv. This class never creates stQuicklyConfirmInfo, so it
            // must be assigned before GetBuffer or the call throws NullReferenceException.
            byte[] data = new byte[QUICKLYCONFIRM_INFO.ObjectSize + 4];
            int position = 0;
            byte[] buff = this.stQuicklyConfirmInfo.GetBuffer();
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            buff = BitConverter.GetBytes(this.lRsv);
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            return data;
        }
    }
}
