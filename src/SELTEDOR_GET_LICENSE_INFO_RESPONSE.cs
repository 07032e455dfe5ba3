/*
 * Decodes the 12-byte license reply: the field ID and a reserved value as 2-byte integers, then
 * the remaining license time and the license state as 4-byte integers, read in that order.
 */
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_LICENSE_INFO_RESPONSE : IResponse
    {
        public short nWindFieldID{ get; set;}

        public short nRsv{ get; set;}

        public int lLicenseLeftTime{ get; set;}

        public int lLicenseState{ get; set;}

        public void Read(BinaryReader reader)
        {
            nWindFieldID = reader.ReadInt16();
            nRsv = reader.ReadInt16();
            lLicenseLeftTime = reader.ReadInt32();
            lLicenseState = reader.ReadInt32();
        }
    }
}
