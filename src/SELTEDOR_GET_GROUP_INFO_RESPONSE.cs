/*
 * Decodes a group list reply: an unsigned 16-bit record count and a signed 16-bit result code,
 * then that many group records, each parsed in turn from the same reader. Each record holds a
 * 64-byte UTF-8 name, a 32-bit group ID, a 32-bit member count and that many 32-bit member IDs.
 * Records therefore vary in length and can only be read sequentially.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_GROUP_INFO_RESPONSE : IResponse
    {
        public ushort RecordNum { get; set; }
        public short RecordResult { get; set; }
        public List<HWCLOUD_SINGLE_GROUP_INFO> HwMsgGroupInfo { get; set; }

        public void Read(System.IO.BinaryReader reader)
        {
            RecordNum = reader.ReadUInt16();
            RecordResult = reader.ReadInt16();
            HwMsgGroupInfo = new List<HWCLOUD_SINGLE_GROUP_INFO>();
            // A count of 0 leaves an empty list rather than null.
            for (int index = 0; index < RecordNum; ++index)
            {
                HWCLOUD_SINGLE_GROUP_INFO groupinfo = new HWCLOUD_SINGLE_GROUP_INFO();
                groupinfo.Read(reader);
                HwMsgGroupInfo.Add(groupinfo);
            }  
        }   
    }

    public class HWCLOUD_SINGLE_GROUP_INFO
    {
        public string GroupName { get; set; }
        public int GroupID { get; set; }
        public Int32 MemberNum { get; set; }
        public int[] MemberId { get; set; }

        public void Read(System.IO.BinaryReader reader)
        {
            byte[] Name = reader.ReadBytes(64);
            string strName = Encoding.UTF8.GetString(Name);
            // Removes every NUL byte, both the padding and any embedded ones, so a 5-byte name
            // followed by 59 zeros becomes a 5-character string.
            GroupName = strName.Replace("\0", "");
            GroupID = reader.ReadInt32();
            MemberNum = reader.ReadInt32();
            // A negative count is rejected as invalid data; a count larger than the remaining
            // stream makes ReadInt32 throw at the end of the stream.
            if (MemberNum < 0)
            {
                throw new System.IO.InvalidDataException("MemberNum");
            }
            List<int> members = new List<int>();
            for (int i = 0; i < MemberNum; i++)
            {
                members.Add(reader.ReadInt32());
            }
            MemberId = members.ToArray();
        }     
    }
}
