/*
 * Holds a user ID with its role info, read from and written to a byte stream in the same field
 * order.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client;

public class ST_SELTEDOR_HVC_CLIENT_USER_ROLE_INFO
{
    public int lUserID { get; set; }

    public ST_ROLE_INFO stRoleInfo { get; set; }

    public void Read(BinaryReader reader)
    {
        lUserID = reader.ReadInt32();
        stRoleInfo = new ST_ROLE_INFO();
        stRoleInfo.Read(reader);
    }
    public byte[] GetBuffer()
    {
        // The size assumes stRoleInfo.GetBuffer() returns 4 + 4 × lRoleNum bytes, so three roles
        // give 8 + 12 = 20.
        byte[] retData = new byte[8+this.stRoleInfo.lRoleNum*4];
        int lStart = 0;
        var dataTemp = BitConverter.GetBytes(lUserID);
        Buffer.BlockCopy(dataTemp, 0, retData, lStart, dataTemp.Length);
        lStart += dataTemp.Length;
        dataTemp=stRoleInfo.GetBuffer();
        Buffer.BlockCopy(dataTemp, 0, retData, lStart, dataTemp.Length);
        lStart += dataTemp.Length;
        return retData;
    }
}
