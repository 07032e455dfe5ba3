/*
 * Reads the server configuration reply: the message header from MessageBase, then a 4-byte signed
 * file type and a 4-byte unsigned version, in that order.
 */
using Zaltetec.Monitoring.Utility;
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class GetServerConfigResponse : MessageBase, IResponse
    {
        public int FileType { get; set; }

        public UInt32 VerSion { get; set; }

        public void Read(BinaryReader reader)
        {
            Header.Read(reader);

            FileType = reader.ReadInt32();
            VerSion = reader.ReadUInt32();
        }
    }
}
