/*
 * Parses the reply to the role permission request: unlike the other responses shown, Read first
 * consumes the message header through base.Header and then reads a 32-bit AckState.
 */
namespace Zaltetec.Monitoring.Client
{
    using System.IO;

    public class SELTEDOR_SET_USERROLE_PERMISSION_RESPONSE : MessageBase, IResponse
    {
        private int lAckState;

        public void Read(BinaryReader reader)
        {
            base.Header.Read(reader);
            this.AckState = reader.ReadInt32();
        }

        public int AckState
        {
            get
            {
                return this.lAckState;
            }
            set
            {
                this.lAckState = value;
            }
        }
    }
}
