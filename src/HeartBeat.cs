/*
 * A heartbeat message used in both directions. The constructor fixes its type and length, Write
 * emits the header and then the 4-byte counter, and Read consumes them in the same order.
 */
using Zaltetec.Monitoring.Utility;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class HeartBeat : MessageBase, IResponse, IRequest
    {
        public uint Heartbeat { get; set; }

        public HeartBeat()
        {
            Header.MsgType = (ushort)MessageType.HeartBeat;

            // The extra 4 is the width of the uint Heartbeat payload.
            Header.Len = (ushort)(MessageHeader.HeaderSize + 4);
        }

        public void Read(BinaryReader reader)
        {
            Header.Read(reader);
            Heartbeat = reader.ReadUInt32();
        }

        public void Write(BinaryWriter writer)
        {
            Header.Write(writer);
            writer.Write(Heartbeat);
        }
    }
}
