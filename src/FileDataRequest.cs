namespace Zaltetec.Monitoring.Client
{
    using System.IO;

    /// <summary>
    /// The header is used without being created here, so MessageBase must already supply one.
    /// </summary>
    public class FileDataRequest : MessageBase, IRequest
    {
        private uint pFileID;

        public FileDataRequest()
        {
            base.Header.MsgType = 9;
            // The declared body is 8 bytes, but Write emits only the 4-byte FileID.
            base.Header.Len = (ushort)(8 + MessageHeader.HeaderSize);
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
