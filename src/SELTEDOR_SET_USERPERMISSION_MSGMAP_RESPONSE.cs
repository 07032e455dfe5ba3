/*
 * Reads a reply made of the message header followed by one Int32 acknowledgement state, in that
 * order.
 */
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_SET_USERPERMISSION_MSGMAP_RESPONSE : MessageBase, IResponse
    {
        private int ackState;

        public int AckState { get => ackState; set => ackState = value; }

        public void Read(BinaryReader reader)
        {
            this.Header.Read(reader);
            AckState = reader.ReadInt32();
        }
    }
}
