using System.IO;

namespace Zaltetec.Monitoring.Client;

/// <summary>
/// One file entry as read from the stream, 16 bytes in all: two 32-bit integers, two bytes, a
/// 16-bit type and a 32-bit code.
/// </summary>
public class FileList : IResponse
{
    public int FileTime { get; set; }

    public int FileSize { get; set; }

    public byte DevFrom { get; set; }
    public byte InvFrom { get; set; }
    public ushort OscFileType { get; set; }
    public uint FileIdentifyCode { get; set; }
    /// <summary>
    /// Fields are read in wire order; swapping any two lines shifts every later field.
    /// </summary>
    public void Read(BinaryReader reader)
    {
        this.FileTime = reader.ReadInt32();
        this.FileSize = reader.ReadInt32();
        this.DevFrom = reader.ReadByte();
        this.InvFrom = reader.ReadByte();
        this.OscFileType = reader.ReadUInt16();
        this.FileIdentifyCode = reader.ReadUInt32();
    }
}
