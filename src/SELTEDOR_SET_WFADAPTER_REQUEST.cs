/*
 * Builds the byte buffer for an adapter-settings request. The confirmation info comes first, then
 * four Int16 fields, then each SET_ADAPER_INFO entry in list order, all copied at a running
 * offset.
 */
namespace Zaltetec.Monitoring.Client
{
    using System.Collections.Generic;

    public class SELTEDOR_SET_WFADAPTER_REQUEST : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO quicklyConfirmInfo;
        private short windFieldID;
        private short rsv;
        private short maxConvID;
        private short convNum;
        private List<SET_ADAPER_INFO> adapterInfo;

        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get => this.quicklyConfirmInfo; set => this.quicklyConfirmInfo = value; }
        public short nWindFieldID { get => this.windFieldID; set => this.windFieldID = value; }
        public short nRsv { get => this.rsv; set => this.rsv = value; }
        public short nMaxConvID { get => this.maxConvID; set => this.maxConvID = value; }
        public short nConvNum { get => this.convNum; set => this.convNum = value; }
        public List<SET_ADAPER_INFO> stAdapterInfo { get => this.adapterInfo; set => this.adapterInfo = value; }

        /// <summary>
        /// Only the confirmation info is created here, so stAdapterInfo stays null until a caller
        /// sets it.
        /// </summary>
        public SELTEDOR_SET_WFADAPTER_REQUEST()
        {
            this.stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
        }

        public byte[] GetBuffer()
        {
            // Sized from nConvNum, not from the list length, so the two must agree. The 8 bytes
            // are the four shorts.
            byte[] buff = new byte[8 + QUICKLYCONFIRM_INFO.ObjectSize + SET_ADAPER_INFO.ObjectSize * this.nConvNum];

            // For example, the shorts sit at QUICKLYCONFIRM_INFO.ObjectSize plus 0, 2, 4 and 6,
            // and the first adapter entry starts 8 bytes past the info.
            int offset = 0;

            byte[] tmp = this.stQuicklyConfirmInfo.GetBuffer();
            System.Buffer.BlockCopy(tmp, 0, buff, offset, tmp.Length);
            offset += tmp.Length;

            // BitConverter gives 2 bytes per short in machine byte order.
            tmp = System.BitConverter.GetBytes(this.nWindFieldID);
            System.Buffer.BlockCopy(tmp, 0, buff, offset, tmp.Length);
            offset += tmp.Length;

            tmp = System.BitConverter.GetBytes(this.nRsv);
            System.Buffer.BlockCopy(tmp, 0, buff, offset, tmp.Length);
            offset += tmp.Length;

            tmp = System.BitConverter.GetBytes(this.nMaxConvID);
            System.Buffer.BlockCopy(tmp, 0, buff, offset, tmp.Length);
            offset += tmp.Length;

            tmp = System.BitConverter.GetBytes(this.nConvNum);
            System.Buffer.BlockCopy(tmp, 0, buff, offset, tmp.Length);
            offset += tmp.Length;

            // The list must be set before this call. Each entry's buffer has to fit into the
            // SET_ADAPER_INFO.ObjectSize slot it was sized for.
            foreach (SET_ADAPER_INFO item in this.stAdapterInfo)
            {
                
                // An entry list longer than nConvNum makes BlockCopy throw ArgumentException once
                // the buffer is full.
                tmp = item.GetBuffer();
                System.Buffer.BlockCopy(tmp, 0, buff, offset, tmp.Length);
                offset += tmp.Length;
            }

            // With fewer entries than nConvNum, the unused tail stays zero-filled, since new
            // arrays start at zero.
            return buff;
        }
    }
}
