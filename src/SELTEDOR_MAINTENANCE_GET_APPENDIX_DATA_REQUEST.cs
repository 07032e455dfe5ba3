/*
 * Serializes a request for one maintenance appendix: the QUICKLYCONFIRM_INFO block first, then
 * four identifying fields packed back to back. The buffer is sized up front as
 * QUICKLYCONFIRM_INFO.ObjectSize plus 12 bytes for those fields, and GetBuffer fills it in one
 * pass.
 */
namespace Zaltetec.Monitoring.Client
{
    using System;

    public class SELTEDOR_MAINTENANCE_GET_APPENDIX_DATA_REQUEST : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO pQuicklyConfirmInfo;
        private uint pAppendixIdentifyCode;
        private short pWindFarmID;
        private short pConvID;
        private int pIdentifyCode;

        public byte[] GetBuffer()
        {
            int offset = 0;
            // 12 = 4 (AppendixIdentifyCode) + 2 (WindFarmID) + 2 (ConvID) + 4 (IdentifyCode).
            byte[] buffer = new byte[12 + QUICKLYCONFIRM_INFO.ObjectSize];
            // stQuicklyConfirmInfo must be set before the call, and its GetBuffer must return no
            // more than ObjectSize bytes; a longer array pushes the later copies past the end of
            // buffer, and BlockCopy throws ArgumentException.
            byte[] sourceArray = this.stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            // With a block of S bytes, the fields land at offsets S, S + 4, S + 6 and S + 8, and
            // the buffer ends at S + 12.
            offset += sourceArray.Length;
            sourceArray = BitConverter.GetBytes(this.AppendixIdentifyCode);
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            sourceArray = BitConverter.GetBytes(this.WindFarmID);
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            sourceArray = BitConverter.GetBytes(this.ConvID);
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            sourceArray = BitConverter.GetBytes(this.IdentifyCode);
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            // The numbers are in the host byte order that BitConverter.GetBytes produces.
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

        public uint AppendixIdentifyCode
        {
            get
            {
                return this.pAppendixIdentifyCode;
            }
            set
            {
                this.pAppendixIdentifyCode = value;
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

        public short ConvID
        {
            get
            {
                return this.pConvID;
            }
            set
            {
                this.pConvID = value;
            }
        }

        public int IdentifyCode
        {
            get
            {
                return this.pIdentifyCode;
            }
            set
            {
                this.pIdentifyCode = value;
            }
        }
    }
}
