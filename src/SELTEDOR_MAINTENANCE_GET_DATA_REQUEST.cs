/*
 * Builds a request buffer from the confirm info's serialized bytes, followed by WindFarmID, ConvID
 * and IdentifyCode as 2, 2 and 4 bytes in the machine's byte order.
 */
using System;

namespace Zaltetec.Monitoring.Client;

public class SELTEDOR_MAINTENANCE_GET_DATA_REQUEST : IGetBuffer
{
    public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get; set; }

    public short WindFarmID { get; set; }

    public short ConvID { get; set; }

    public int IdentifyCode { get; set; }



    public byte[] GetBuffer() {

        // The 8 covers the two shorts and the int. stQuicklyConfirmInfo must be set, and its
        // buffer must be at most ObjectSize bytes, or the copies throw.
        byte[] retData = new byte[8 + QUICKLYCONFIRM_INFO.ObjectSize];
        int lStart = 0;
        var dataTmp = this.stQuicklyConfirmInfo.GetBuffer();
        System.Buffer.BlockCopy(dataTmp, 0, retData, lStart, dataTmp.Length);
        lStart += dataTmp.Length;
        dataTmp = BitConverter.GetBytes(this.WindFarmID);
        System.Buffer.BlockCopy(dataTmp, 0, retData, lStart, dataTmp.Length);
        lStart += dataTmp.Length;
        dataTmp = BitConverter.GetBytes(this.ConvID);
        System.Buffer.BlockCopy(dataTmp, 0, retData, lStart, dataTmp.Length);
        lStart += dataTmp.Length;
        dataTmp = BitConverter.GetBytes(this.IdentifyCode);
        System.Buffer.BlockCopy(dataTmp, 0, retData, lStart, dataTmp.Length);
        lStart += dataTmp.Length;
        return retData;
    }


}
