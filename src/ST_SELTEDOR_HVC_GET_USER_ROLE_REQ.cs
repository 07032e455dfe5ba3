/*
 * Builds a request buffer from the confirm info's bytes, followed by a 4-byte reserved integer in
 * the machine's byte order.
 */
using System;

namespace Zaltetec.Monitoring.Client;

public class ST_SELTEDOR_HVC_GET_USER_ROLE_REQ : IGetBuffer
{
    public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get; set; }

    public int lRsv { get; set; }


    public byte[] GetBuffer()
    {
        // The buffer holds ObjectSize plus 4 bytes. stQuicklyConfirmInfo must be set, and its
        // buffer must not exceed ObjectSize bytes, or BlockCopy throws.
        byte[] retData = new byte[4 + QUICKLYCONFIRM_INFO.ObjectSize];
        int lStart = 0;
        var dataTemp = stQuicklyConfirmInfo.GetBuffer();
        Buffer.BlockCopy(dataTemp, 0, retData, lStart, dataTemp.Length);
        lStart += dataTemp.Length;
        dataTemp = BitConverter.GetBytes(lRsv);
        Buffer.BlockCopy(dataTemp, 0, retData, lStart, dataTemp.Length);
        lStart += dataTemp.Length;
        return retData;
    }
}
