/*
 * Reads a wind-field ID and an unsigned record count, then that many list records, each a nested
 * ST_ALLPARAM_RECORD followed by a 20-byte device number.
 */
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client;

public class SELTEDOR_GET_ALLPARAMS_LIST_RESULTS : IResponse
{
    public short nWindFieldID { get; set; }

    public ushort unRecordNum { get; set; }

    public List<ALLPARAM_LIST_RECORD> astListRecord { get; set; }

    public void Read(BinaryReader reader)
    {
        nWindFieldID = reader.ReadInt16();
        unRecordNum = reader.ReadUInt16();
        astListRecord = new List<ALLPARAM_LIST_RECORD>();
        for (int i = 0; i < unRecordNum; i++)
        {
            ALLPARAM_LIST_RECORD record = new ALLPARAM_LIST_RECORD();
            record.Read(reader);
            astListRecord.Add(record);
        }
    }
}
public class ALLPARAM_LIST_RECORD
{
    public ST_ALLPARAM_RECORD stRecord { get; set; }

    public string aucDeviceNumber { get; set; }

    public void Read(BinaryReader reader)
    {
        stRecord = new ST_ALLPARAM_RECORD();
        stRecord.Read(reader);
        var devNumberBytes = reader.ReadBytes(20);
        var devNumberStr = System.Text.Encoding.UTF8.GetString(devNumberBytes);
        // Removes every NUL, not just trailing ones, so bytes after an embedded NUL stay in the
        // string; bytes that are not valid UTF-8 decode as replacement characters.
        aucDeviceNumber = devNumberStr.Replace("\0", "");
    }
}
