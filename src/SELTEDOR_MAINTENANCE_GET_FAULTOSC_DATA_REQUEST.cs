/*
 * Serializes the FAULTOSC data request into a buffer sized as QUICKLYCONFIRM_INFO.ObjectSize plus
 * 8: the QUICKLYCONFIRM_INFO block first, then WindFarmID, Rsv and FileIdentifyCode in that order.
 */
namespace Zaltetec.Monitoring.Client
{
    using System;

    public class SELTEDOR_MAINTENANCE_GET_FAULTOSC_DATA_REQUEST : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO pQuicklyConfirmInfo;
        private short pWindFarmID;
        private short pRsv;
        private uint pFileIdentifyCode;

        public byte[] GetBuffer()
        {
            int offset = 0;
            // 8 = 2 (WindFarmID) + 2 (Rsv) + 4 (FileIdentifyCode); with a confirm block of S bytes
            // these fields start at S, S + 2 and S + 4.
            byte[] buffer = new byte[8 + QUICKLYCONFIRM_INFO.ObjectSize];
            // stQuicklyConfirmInfo must be assigned before the call, and its GetBuffer must return
            // at most ObjectSize bytes, or the later copies overrun the buffer and BlockCopy
            // throws ArgumentException.
            byte[] sourceArray = this.stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            sourceArray = BitConverter.GetBytes(this.WindFarmID);
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            // Rsv is written as it stands, 0 unless set; its two bytes keep FileIdentifyCode at
            // offset S + 4.
            sourceArray = BitConverter.GetBytes(this.Rsv);
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            sourceArray = BitConverter.GetBytes(this.FileIdentifyCode);
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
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

        public short WindFarmID
        {
            get
            {
                return this.pWindFarmID;
            }
            set
            {
                this.pWindFarmID = value;
            }
        }

        public short Rsv
        {
            get
            {
                return this.pRsv;
            }
            set
            {
                this.pRsv = value;
            }
        }

        public uint FileIdentifyCode
        {
            get
            {
                return this.pFileIdentifyCode;
            }
            set
            {
                this.pFileIdentifyCode = value;
            }
        }
    }
}
