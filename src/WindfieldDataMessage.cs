/*
 * A request and reply that carry a start flag and a period after the message header. The
 * constructor sets the type and a length of header + 4. Write and Read both use the order header,
 * start, period, so one instance can be sent and a reply read into it.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class WindfieldDataMessage : MessageBase, IRequest, IResponse
    {
        /// <summary>
        /// The bool maps to 1 or 0 when set, while the getter treats any non-zero value read from a
        /// stream as true.
        /// </summary>
        public bool Start
        {
            set
            {
                if (value)
                {
                    this.start = 1;
                }
                else
                {
                    this.start = 0;
                }
            }
            get
            {
                return this.start != 0;
            }
        }
        private UInt16 start = 1;

        /// <summary>
        /// The period starts at 2000 and changes only through Read, since it has no public
        /// accessor.
        /// </summary>
        private UInt16 period = 2000;

        public WindfieldDataMessage()
        {
            this.Header.MsgType = (ushort)MessageType.WindfieldDataReq;
            this.Header.Len = (UInt16)(MessageHeader.HeaderSize + 2 + 2);
        }
        public void Write(BinaryWriter writer)
        {
            this.Header.Write(writer);

            writer.Write(start);
            writer.Write(period);
        }
        public void Read(BinaryReader reader)
        {
            this.Header.Read(reader);
            this.start = reader.ReadUInt16();
            this.period = reader.ReadUInt16();
        }
    }
}
