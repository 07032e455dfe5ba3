/*
 * Reads a count and a record size, then count wind-field blocks, each a field ID, a parameter
 * count and that many 32-bit values. The record size is kept but not used, and a negative count
 * reads nothing.
 */
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client;

public class SELTEDOR_GET_OVERVIEWPARAM_DATA_RESPONSE:IResponse
{
    public short nWindFiledNum { get; set; }

    public short nRecordSize { get; set; }

    public List<WINDFILED_BASICPARAM_INFO> stWindFieldBasicParamInfo { get; set; }

    public void Read(BinaryReader reader) {
        nWindFiledNum = reader.ReadInt16();
        nRecordSize=reader.ReadInt16();
        stWindFieldBasicParamInfo = new List<WINDFILED_BASICPARAM_INFO>();
        for (int i = 0; i < nWindFiledNum; i++)
        {
            WINDFILED_BASICPARAM_INFO info = new WINDFILED_BASICPARAM_INFO();
            info.Read(reader);
            this.stWindFieldBasicParamInfo.Add(info);
        }
    }
}
public class WINDFILED_BASICPARAM_INFO {
   public short nWindFieldID { get; set; }
   public short nParamNumber { get; set; }
   public int[] alParamValue { get; set; }

    public void Read(BinaryReader reader) {
        nWindFieldID = reader.ReadInt16();
        nParamNumber = reader.ReadInt16();
        // A negative parameter count makes this array allocation throw OverflowException; a block
        // with two parameters consumes 12 bytes in all.
        alParamValue = new int[nParamNumber];
        for (int i = 0; i < nParamNumber; i++)
        {
            alParamValue[i] = reader.ReadInt32();
        }
    }

}
