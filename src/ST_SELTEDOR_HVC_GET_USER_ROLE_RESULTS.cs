/*
 * Reads an unsigned record count and a signed result, then that many user-role entries in stream
 * order through ST_SELTEDOR_HVC_CLIENT_USER_ROLE_INFO.Read.
 */
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client;

public class ST_SELTEDOR_HVC_GET_USER_ROLE_RESULTS : IResponse
{
    public ushort unRecordNum { get; set; }

    public short nRecordResult { get; set; }

    public List<ST_SELTEDOR_HVC_CLIENT_USER_ROLE_INFO> stHwMsgUserInfo { get; set; }

    public void Read(BinaryReader reader)
    {
        unRecordNum=reader.ReadUInt16();
        nRecordResult=reader.ReadInt16();
        stHwMsgUserInfo = new List<ST_SELTEDOR_HVC_CLIENT_USER_ROLE_INFO>();
        // nRecordResult does not gate the loop, so entries are read whenever the count is nonzero.
        for (int i = 0; i < unRecordNum; i++)
        {
            var userInfo=new ST_SELTEDOR_HVC_CLIENT_USER_ROLE_INFO();
            userInfo.Read(reader);
            stHwMsgUserInfo.Add(userInfo);
        }
    }
}
