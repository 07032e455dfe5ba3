/*
 * Decodes the cloud system version reply: nine 4-byte unsigned version numbers read in field
 * order, then 24 reserved bytes, 60 bytes in all. Each read throws EndOfStreamException if the
 * stream ends early, so a short reply fails instead of yielding zeros.
 */
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_CFG_GET_CLOUDSYSVER_RESPONSE : IResponse
    {
        public uint ulServerSoftWareVer;

        public uint ulServerSoftWareSvnVer;

        public uint ulProtocalVer;

        public uint ulResourceVer;

        public uint ulCompanylistVer;

        public uint ulWindFieldListVer;

        public uint ulWindTurbineListVer;

        public uint ulUserListVer;

        public uint ulParamRelationVer;

        public byte[] cRsv;

        public void Read(BinaryReader reader)
        {
            ulServerSoftWareVer = reader.ReadUInt32();
            ulServerSoftWareSvnVer = reader.ReadUInt32();
            ulProtocalVer = reader.ReadUInt32();
            ulResourceVer = reader.ReadUInt32();
            ulCompanylistVer = reader.ReadUInt32();
            ulWindFieldListVer = reader.ReadUInt32();
            ulWindTurbineListVer = reader.ReadUInt32();
            ulUserListVer = reader.ReadUInt32();
            ulParamRelationVer = reader.ReadUInt32();

            // The reserved bytes are read so that all 60 bytes are consumed and the reader ends
            // just past this record.
            cRsv = new byte[24];

            for (int i = 0; i < 24; ++i)
            {
                cRsv[i] = reader.ReadByte();
            }
        }
    }
}
