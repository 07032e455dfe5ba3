/*
 * Packs an 8-byte request body: bytes 0–1 hold nWindFieldID, 2–3 hold nRsv and 4–7 hold
 * lFileIdentifyCode. Each comes from BitConverter, so it is in the host's byte order. The offset
 * advances by each piece's actual length, so the layout follows the field types.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class GET_ALLPARAMS_DATA_REQ
    {
        /// <summary>
        /// Must equal 2 + 2 + 4, the sizes of the three fields. HWMSG_GET_ALLPARAMS_DATA_REQ sizes
        /// its buffer from it, and because it is a writable static, changing it alters that buffer
        /// too.
        /// </summary>
        public static int ObjectSize = 8;

        /// <summary>
        /// 风电场ID
        /// </summary>
        short nWindFieldID_;
        public short nWindFieldID
        {
            get { return nWindFieldID_; }
            set { nWindFieldID_ = value; }
        }

        /// <summary>
        /// 保留
        /// </summary>
        short nRsv_;
        public short nRsv
        {
            get { return nRsv_; }
            set { nRsv_ = value; }
        }

        /// <summary>
        /// 文件的生成时间戳
        /// </summary>
        int lFileIdentifyCode_;
        public int lFileIdentifyCode
        {
            get { return lFileIdentifyCode_; }
            set { lFileIdentifyCode_ = value; }
        }

        public byte[] GetBuffer()
        {
            byte[] tmpBuff = new byte[ObjectSize];
            int nOffset = 0;
            byte[] tmpBytes = System.BitConverter.GetBytes(nWindFieldID);
            System.Buffer.BlockCopy(tmpBytes, 0, tmpBuff, nOffset, tmpBytes.Length);

            nOffset += tmpBytes.Length;
            tmpBytes = System.BitConverter.GetBytes(nRsv);
            System.Buffer.BlockCopy(tmpBytes, 0, tmpBuff, nOffset, tmpBytes.Length);

            nOffset += tmpBytes.Length;
            tmpBytes = System.BitConverter.GetBytes(lFileIdentifyCode);
            System.Buffer.BlockCopy(tmpBytes, 0, tmpBuff, nOffset, tmpBytes.Length);

            nOffset += tmpBytes.Length;


            return tmpBuff;
        }
 
    }
}
