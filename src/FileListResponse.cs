using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client;

public class FileListResponse : IResponse
{
    public ushort RecordNum;
    public ushort RecordSize;
    public short ResultCode;
    public short Rsv;
    public List<FileList> Record;

    /// <summary>
    /// The 8-byte header must be read first, since RecordNum sets how many entries follow.
    /// </summary>
    public void Read(BinaryReader reader)
    {
        RecordNum = reader.ReadUInt16();
        RecordSize = reader.ReadUInt16();
        ResultCode = reader.ReadInt16();
        Rsv = reader.ReadInt16();
        this.Record = new List<FileList>();
        // RecordSize is read but not used to step through entries; each FileList consumes exactly
        // its own 16 bytes.
        for (int i = 0; i < RecordNum; i++)
        {
            FileList fr = new FileList();
            fr.Read(reader);
            this.Record.Add(fr);
        }
    }
}
