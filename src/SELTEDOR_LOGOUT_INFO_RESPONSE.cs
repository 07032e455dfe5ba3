/*
 * Reads one 32-bit acknowledgement state, four bytes, from the stream.
 */
using System.IO;

namespace Zaltetec.Monitoring.Client;

public class SELTEDOR_LOGOUT_INFO_RESPONSE : IResponse
{
    public int AckState { get; set; }

    public void Read(BinaryReader reader)
    { 
        AckState=reader.ReadInt32(); 
    }
}
