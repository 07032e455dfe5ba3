/*
 * Serializes the request that sets default permitted visitors: the QUICKLYCONFIRM_INFO block, a
 * 32-bit model value, a 32-bit visitor count, then each ST_DFAULT_PERMITED_VISITOR record in list
 * order. Both the buffer size and the count that is written come from lDefaultPermitedVistorNum,
 * not from the list itself.
 */
namespace Zaltetec.Monitoring.Client
{
    using System;
    using System.Collections.Generic;

    public class SetDefaultPermitedVisitors : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO pQuicklyConfirmInfo;
        private int pConvModel;
        private int pDefaultPermitedVistorNum;
        private List<ST_DFAULT_PERMITED_VISITOR> pDefaultPermitedVisitor;

        public byte[] GetBuffer()
        {
            int offset = 0;
            // For example, with 3 visitors and a confirm block of S bytes, the buffer is 8 + 3 × 8
            // + S = 32 + S bytes.
            byte[] buffer = new byte[8 + (this.lDefaultPermitedVistorNum * ST_DFAULT_PERMITED_VISITOR.ObjectSize) + QUICKLYCONFIRM_INFO.ObjectSize];
            byte[] sourceArray = this.stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            sourceArray = BitConverter.GetBytes(this.lConvModel);
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            // The count written here must equal the number of list entries: extra entries overrun
            // the buffer and BlockCopy throws ArgumentException, while missing ones leave zero
            // bytes at the end.
            sourceArray = BitConverter.GetBytes(this.lDefaultPermitedVistorNum);
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            // stDefaultPermitedVisitor must be set, even if only to an empty list, because the
            // loop dereferences it; stQuicklyConfirmInfo must be set as well.
            foreach (ST_DFAULT_PERMITED_VISITOR visitor in this.stDefaultPermitedVisitor)
            {
                sourceArray = visitor.GetBuffer();
                Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
                offset += sourceArray.Length;
            }
            return buffer;
        }

        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get
            {
                return this.pQuicklyConfirmInfo;
            }
            set
            {
                this.pQuicklyConfirmInfo = value;
            }
        }

        public int lConvModel
        {
            get
            {
                return this.pConvModel;
            }
            set
            {
                this.pConvModel = value;
            }
        }

        public int lDefaultPermitedVistorNum
        {
            get
            {
                return this.pDefaultPermitedVistorNum;
            }
            set
            {
                this.pDefaultPermitedVistorNum = value;
            }
        }

        public List<ST_DFAULT_PERMITED_VISITOR> stDefaultPermitedVisitor
        {
            get
            {
                return this.pDefaultPermitedVisitor;
            }
            set
            {
                this.pDefaultPermitedVisitor = value;
            }
        }
    }
}
