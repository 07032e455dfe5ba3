/*
 * Builds a user info request made of the shared message header and one 4-byte Rsv value, which
 * Write emits in that order.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class GetUserInfoRequest : MessageBase, IRequest
    {
        
        private UInt32 _rsv;

        public UInt32 Rsv
        {
            get { return _rsv; }
            set { _rsv = value; }
        }


        public GetUserInfoRequest()
        {
            // Len counts the header plus the 4-byte Rsv.
            Header.Len = (UInt16)(MessageHeader.HeaderSize + 4);
            Header.MsgType = (ushort)MessageType.GetUserInfoReq;
        }

        public void Write(BinaryWriter writer)
        {
            Header.Write(writer);
            writer.Write(Rsv);
        }
    }

}
