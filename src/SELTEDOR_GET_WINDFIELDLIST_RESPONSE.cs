/*
 * Reads a wind-farm list reply and can write single entries back out. The reply is a version, an
 * entry count and a reserved value, 8 bytes in all, then count fixed 80-byte WFListInfo entries.
 * GetBuffer lays out each field at the same offset Read takes it from.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client;

public class SELTEDOR_GET_WINDFIELDLIST_RESPONSE:IResponse
{
    public List<WFListInfo> WindFarmListinfo;
    
    public int Version { get; set; }

    public ushort WindFarmNumber { get; set; }

    public ushort Rsv { get; set; }

    public void Read(BinaryReader reader)
    {
        Version=reader.ReadInt32();
        WindFarmNumber=reader.ReadUInt16();
        Rsv=reader.ReadUInt16();
        this.WindFarmListinfo = new List<WFListInfo>();
        for (int i = 0; i < WindFarmNumber; i++)
        {
            WFListInfo sWFListInfo= new WFListInfo();
            sWFListInfo.Read(reader);
            WindFarmListinfo.Add(sWFListInfo);
        }
    }
}
/// <summary>
/// One 80-byte entry: a 4-byte position code, a 64-byte name field, a 2-byte index, two single
/// bytes, two 2-byte coordinates and a 4-byte address.
/// </summary>
public class WFListInfo
{
    public int PositionCode { get; set; }

    public string WindFarmName { get; set; }

    public short Index { get; set; }

    public byte Type { get; set; }

    public byte cServerType { get; set; }

    public short nLongitude { get; set; }

    public short nLatitude { get; set; }

    public int lServerIPAddr { get; set; }

    public void Read(BinaryReader reader)
    {
        PositionCode = reader.ReadInt32();
        byte[] windfarmNamebytes=reader.ReadBytes(64);
        string windfarmName=System.Text.Encoding.UTF8.GetString(windfarmNamebytes);
        // The name is cut at its first NUL; a name filling all 64 bytes with no NUL is kept whole.
        int nameEnd = windfarmName.IndexOf('\0');
        WindFarmName = nameEnd >= 0 ? windfarmName.Substring(0, nameEnd) : windfarmName;
        Index = reader.ReadInt16();
        Type = reader.ReadByte();
        cServerType = reader.ReadByte();
        nLongitude = reader.ReadInt16();
        nLatitude = reader.ReadInt16();
        lServerIPAddr = reader.ReadInt32();
    }
    public byte[] GetBuffer()
    {
        // 80 = 4 + 64 + 2 + 1 + 1 + 2 + 2 + 4; numeric fields go out in the machine's byte order
        // through BitConverter.
        byte[] retData = new byte[80];
        int lStart = 0;
        var dataTmp = BitConverter.GetBytes(this.PositionCode);
        System.Buffer.BlockCopy(dataTmp, 0, retData, lStart, dataTmp.Length);
        lStart += dataTmp.Length;
        // The name is encoded as UTF-8; a name encoding to more than 64 bytes is cut at 64.
        dataTmp=System.Text.Encoding.UTF8.GetBytes(this.WindFarmName);
        // Resize only shrinks here; a null WindFarmName has already thrown ArgumentNullException
        // in the GetBytes call above.
        Array.Resize(ref dataTmp, Math.Min(dataTmp.Length, 64));
        System.Buffer.BlockCopy(dataTmp, 0, retData, lStart, dataTmp.Length);
        lStart += dataTmp.Length;
        // Pads short names with zero bytes so Index always starts at offset 68, so a 10-byte name
        // gets 54 zeros. The target array is already zero, so this copy mainly advances lStart.
        if (dataTmp.Length < 64)
        {
            dataTmp=new byte[64-dataTmp.Length];
            System.Buffer.BlockCopy(dataTmp, 0, retData, lStart, dataTmp.Length);
            lStart += dataTmp.Length;
        }
        dataTmp=BitConverter.GetBytes(this.Index);
        System.Buffer.BlockCopy(dataTmp, 0, retData, lStart, dataTmp.Length);
        lStart += dataTmp.Length;
        dataTmp = new byte[1] { this.Type };
        System.Buffer.BlockCopy(dataTmp, 0, retData, lStart, dataTmp.Length);
        lStart += dataTmp.Length;
        dataTmp = new byte[1] { this.cServerType };
        System.Buffer.BlockCopy(dataTmp, 0, retData, lStart, dataTmp.Length);
        lStart += dataTmp.Length;
        dataTmp = BitConverter.GetBytes(this.nLongitude);
        System.Buffer.BlockCopy(dataTmp, 0, retData, lStart, dataTmp.Length);
        lStart += dataTmp.Length;
        dataTmp = BitConverter.GetBytes(this.nLatitude);
        System.Buffer.BlockCopy(dataTmp, 0, retData, lStart, dataTmp.Length);
        lStart += dataTmp.Length;
        dataTmp = BitConverter.GetBytes(this.lServerIPAddr);
        System.Buffer.BlockCopy(dataTmp, 0, retData, lStart, dataTmp.Length);
        lStart += dataTmp.Length;
        return retData;
    }
}
