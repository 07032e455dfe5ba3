/*
 * Parses a login reply in fixed order: the inherited message header first, then two unsigned
 * 16-bit fields holding the return status and the user level.
 */
using Zaltetec.Monitoring.Utility;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class LoginResponse : MessageBase, IResponse
    {
        public ushort RetStatus { get; set; }

        public ushort UserLevel { get; set; }

        public void Read(BinaryReader reader)
        {
            this.Header.Read(reader);
            this.RetStatus = reader.ReadUInt16();
            this.UserLevel = reader.ReadUInt16();
        }
    }
}
