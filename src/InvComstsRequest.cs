/*
 * Builds an InvComSts request that carries two 16-bit fields, Period and Reserved; Write emits the
 * header and then those four bytes, which are the 4 that Len adds to the header size.
 */
namespace Zaltetec.Monitoring.Client
{
    using System.IO;

    public class InvComstsRequest : MessageBase, IRequest
    {
        private ushort pPeriod;
        private ushort pReserved;

        public InvComstsRequest()
        {
            // Unlike the other requests here, this one replaces base.Header with a new instance
            // before filling it in.
            base.Header = new MessageHeader();
            base.Header.IdentifyCode = Identifier;
            base.Header.MsgType = (ushort)MessageType.InvComSts;
            base.Header.Len = (ushort)(4 + MessageHeader.HeaderSize);
            // Reserved is never assigned here, so it goes out as 0 unless the caller sets it.
            this.Period = 0x1388;
        }

        public void Write(BinaryWriter writer)
        {
            base.Header.Write(writer);
            writer.Write(this.Period);
            writer.Write(this.Reserved);
        }

        public ushort Period
        {
            get
            {
                return this.pPeriod;
            }
            set
            {
                this.pPeriod = value;
            }
        }

        public ushort Reserved
        {
            get
            {
                return this.pReserved;
            }
            set
            {
                this.pReserved = value;
            }
        }
    }
}
