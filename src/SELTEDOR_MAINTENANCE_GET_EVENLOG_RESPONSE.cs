/*
 * Reads a wind-farm ID and a reserved short, four bytes in all, then hands the rest of the stream
 * to CldEventRecordDataResponse for the event header and records.
 */
using System.IO;

namespace Zaltetec.Monitoring.Client;

public class SELTEDOR_MAINTENANCE_GET_EVENLOG_RESPONSE : IResponse
{
    public short WindFarmID { get; set; }
    public short Rsv { get; set; }


    public CldEventRecordDataResponse Results { get; set; }

    public void Read(BinaryReader reader)
    {
        WindFarmID = reader.ReadInt16();
        Rsv = reader.ReadInt16();
        this.Results = new CldEventRecordDataResponse();
        Results.Read(reader);
    }
}
