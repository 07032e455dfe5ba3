/*
 * Builds a power trend chart request. The constructor fills the shared header with the message
 * type and a length of header plus four body bytes. Write then emits the header, the one-byte
 * ConvID and the three reserved bytes, in that order.
 */
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    //维护信息
    class SELTEDOR_BUILD_MAINTENANCE_RESPONSE
    {
    }
    class GetPowerTrendChartRequest:MessageBase,IRequest
    {
        //风场ID
        private byte convid;
        public byte ConvID
        {
            get { return convid; }
            set { this.convid = value; }
        }
        //保留
        public byte[] Rsv=new byte[3];
        public GetPowerTrendChartRequest()
        {
            Header = new MessageHeader();
            Header.IdentifyCode = Identifier;
            Header.MsgType = (ushort)MessageType.GetPowerTrendChartReq;
            // The length is the header plus 1 byte for ConvID plus 3 for Rsv, matching what Write
            // emits.
            Header.Len = (ushort)(MessageHeader.HeaderSize + 1 + 3);
            ConvID = 0;
        }
        public void Write(BinaryWriter writer)
        {
            Header.Write(writer);
            writer.Write(ConvID);
            writer.Write(Rsv);
        }
    }
}
