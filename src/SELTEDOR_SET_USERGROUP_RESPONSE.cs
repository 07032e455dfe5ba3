/*
 * Reads a nested acknowledgement reply: a group count, then for each group a state, an
 * acknowledgement state and a user count, followed by one 4-byte acknowledgement per user. Counts
 * are signed, so a negative one reads nothing.
 */
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client;

public class SELTEDOR_SET_USERGROUP_RESPONSE : IResponse
{
    public int UserGrpNum;

    public List<HWCLOUD_SET_USERGROUP_INFO_ACK> HwCloudSetUserGroupInfoAck;

    public void Read(BinaryReader reader)
    {
        this.UserGrpNum = reader.ReadInt32();
        HwCloudSetUserGroupInfoAck = new List<HWCLOUD_SET_USERGROUP_INFO_ACK>();
        for (int i = 0; i < UserGrpNum; i++)
        {
            HWCLOUD_SET_USERGROUP_INFO_ACK groupAck = new HWCLOUD_SET_USERGROUP_INFO_ACK();
            groupAck.Read(reader);
            HwCloudSetUserGroupInfoAck.Add(groupAck);
        }
    }
}
public class SET_USERINFO_ACK
{
    public int AckState;

    public void Read(BinaryReader reader)
    {
        this.AckState = reader.ReadInt32();
    }
}
public class HWCLOUD_SET_USERGROUP_INFO_ACK
{
    public int State;
    public int AckState;
    public int UserNum;
    public List<SET_USERINFO_ACK> SetUserInfoAck;

    public void Read(BinaryReader reader)
    {
        State = reader.ReadInt32();
        AckState = reader.ReadInt32();
        UserNum = reader.ReadInt32();
        SetUserInfoAck = new List<SET_USERINFO_ACK>();
        // Each group takes 12 + 4 × UserNum bytes. After the 4-byte group count, groups of 1 and 3
        // users consume 4 + 16 + 24 = 44 bytes.
        for (int i = 0; i < UserNum; i++)
        {
            SET_USERINFO_ACK userAck= new SET_USERINFO_ACK();
            userAck.Read(reader);
            SetUserInfoAck.Add(userAck);
        }
    }
}
