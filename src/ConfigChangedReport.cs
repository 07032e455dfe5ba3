/*
 * Parses a change report: Read consumes the message header through Header, then one little-endian
 * UInt32 into Info.
 */
using System;
using System.IO;


namespace Zaltetec.Monitoring.Client
{
    public class ConfigChangedReport : MessageBase ,IResponse
    {
        private UInt32 info;
        public UInt32 Info
        {
            get
            {
                return info;
            }
            set
            {
                info = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            Header.Read(reader);
            Info = reader.ReadUInt32();
        }

    }
}
