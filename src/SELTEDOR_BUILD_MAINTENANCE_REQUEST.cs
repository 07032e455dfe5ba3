/*
 * Serialises a maintenance-build request into one byte array: the quick-confirm block first, then
 * the requester and fault fields, a fixed 32-byte text summary, and finally the caller's Data
 * payload appended unchanged. GetBuffer allocates the whole array once from a fixed 68-byte body
 * plus the confirm block size and Data length. It then copies each field at a running offset, so
 * the field order here is the wire order. The constructor sets nothing, so stQuicklyConfirmInfo,
 * Rsv, ProblemResume and Data must all be assigned before GetBuffer is called.
 */
using System;
using System.Text;
using Zaltetec.Monitoring.Utility;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_BUILD_MAINTENANCE_REQUEST : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO QuicklyConfirmInfo;
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return QuicklyConfirmInfo; }
            set { QuicklyConfirmInfo = value; }
        }

        private Int32 buildPersionID;
        public Int32 BuildPersionID
        {
            get { return buildPersionID; }
            set { buildPersionID = value; }
        }

        private Byte QuestionType;
        public Byte cQuestionType
        {
            get { return QuestionType; }
            set { QuestionType = value; }
        }

        /// <summary>
        /// Copied byte for byte with no padding. The other fixed fields take 65 of the 68 body
        /// bytes (4+1+2+2+4+2+2+4+4+4+4+32), which leaves room for exactly 3 bytes here.
        /// </summary>
        private Byte[] Reserved;
        public Byte[] Rsv
        {
            get { return Reserved; }
            set { Reserved = value; }
        }

        private Int16 windFieldID;
        public Int16 WindFieldID
        {
            get { return windFieldID; }
            set { windFieldID = value; }
        }

        private Int16 convID;
        public Int16 ConvID
        {
            get { return convID; }
            set { convID = value; }
        }

        private Int32 faultTime;
        public Int32 FaultTime
        {
            get { return faultTime; }
            set { faultTime = value; }
        }

        private Int16 DescriptionSizeInfo;
        public Int16 DescriptionSize
        {
            get { return DescriptionSizeInfo; }
            set { DescriptionSizeInfo = value; }
        }

        private Int16 NoticeInfoSizeInfo;
        public Int16 NoticeInfoSize
        {
            get { return NoticeInfoSizeInfo; }
            set { NoticeInfoSizeInfo = value; }
        }

        private Int32 ParamImageSizeInfo;
        public Int32 ParamImageSize
        {
            get { return ParamImageSizeInfo; }
            set { ParamImageSizeInfo = value; }
        }

        private Int32 EventlogSizeInfo;
        public Int32 EventlogSize
        {
            get { return EventlogSizeInfo; }
            set { EventlogSizeInfo = value; }
        }

        private Int32 FaultOscSizeInfo;
        public Int32 FaultOscSize
        {
            get { return FaultOscSizeInfo; }
            set { FaultOscSizeInfo = value; }
        }

        private Int32 AppendixSizeInfo;
        public Int32 AppendixSize
        {
            get { return AppendixSizeInfo; }
            set { AppendixSizeInfo = value; }
        }

        private string ProblemResumeInfo;
        public string ProblemResume
        {
            get { return ProblemResumeInfo; }
            set { ProblemResumeInfo = value; }
        }

        private Byte[] SendData;
        public Byte[] Data
        {
            get { return SendData; }
            set { SendData = value; }
        }

        public SELTEDOR_BUILD_MAINTENANCE_REQUEST()
        {

        }

        public byte[] GetBuffer()
        {
            // Sizing assumes stQuicklyConfirmInfo.GetBuffer returns ObjectSize bytes and Rsv is 3
            // bytes; for example, a 100-byte Data gives an array of ObjectSize + 168 bytes. If the
            // copied pieces are longer, a later BlockCopy throws ArgumentException; if they are
            // shorter, the array ends in unused zero bytes.
            byte[] data = new byte[68 + this.Data.Length+QUICKLYCONFIRM_INFO.ObjectSize];
            int position = 0;
            byte[] buff = this.stQuicklyConfirmInfo.GetBuffer();
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            // BitConverter uses the machine's byte order, which is little-endian on common
            // platforms, so the receiver must read with the same order.
            buff = System.BitConverter.GetBytes(this.BuildPersionID);
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            buff = new Byte[]{this.cQuestionType};
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            System.Buffer.BlockCopy(this.Rsv, 0, data, position, this.Rsv.Length);
            position += this.Rsv.Length;

            buff = System.BitConverter.GetBytes(this.WindFieldID);
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            buff = System.BitConverter.GetBytes(this.ConvID);
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            buff = System.BitConverter.GetBytes(this.FaultTime);
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            // The six size fields are written as declared, two Int16 then four Int32, 20 bytes in
            // all. Nothing here ties them to Data.Length, so the caller keeps them consistent with
            // the payload.
            buff = System.BitConverter.GetBytes(this.DescriptionSize);
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            buff = System.BitConverter.GetBytes(this.NoticeInfoSize);
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            buff = System.BitConverter.GetBytes(this.ParamImageSize);
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            buff = System.BitConverter.GetBytes(this.EventlogSize);
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            buff = System.BitConverter.GetBytes(this.FaultOscSize);
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            buff = System.BitConverter.GetBytes(this.AppendixSize);
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            // The summary takes a 32-byte slot, zero-padded when shorter. Longer text is cut at
            // 32 bytes.
            buff = System.Text.Encoding.UTF8.GetBytes(this.ProblemResume);
            Array.Resize(ref buff, Math.Min(buff.Length, 32));
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;
            if (buff.Length < 32)
            {
                buff = new byte[32-buff.Length];
                System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
                position += buff.Length;
            }

            // Data goes last and unpadded and is the only variable part, so when the sizes above
            // hold, position equals data.Length after this copy.
            System.Buffer.BlockCopy(this.Data, 0, data, position, this.Data.Length);
            position += this.Data.Length;

            return data;
        }
    };
}
