/*
 * Builds a WaveDataReq request whose body is one 32-bit FileID; Write emits the header from
 * MessageBase and then that value, matching the Len set in the constructor.
 */
namespace Zaltetec.Monitoring.Client
{
    using System.IO;

    public class FileDataRequest : MessageBase, IRequest
    {
        private uint pFileID;

        /// <summary>
        /// The constructor sets fields on base.Header without creating it, so it relies on
        /// MessageBase to provide one.
        /// </summary>
        public FileDataRequest()
        {
            base.Header.MsgType = (ushort)MessageType.WaveDataReq;
            // The body is the 4-byte FileID that Write emits.
            base.Header.Len = (ushort)(4 + MessageHeader.HeaderSize);
            this.FileID = 0;
        }

        public void Write(BinaryWriter writer)
        {
            base.Header.Write(writer);
            writer.Write(this.FileID);
        }

        public uint FileID
        {
            get
            {
                return this.pFileID;
            }
            set
            {
                this.pFileID = value;
            }
        }
    }
}
