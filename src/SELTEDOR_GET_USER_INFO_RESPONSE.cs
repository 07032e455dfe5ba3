/*
 * Parses a reply listing user records from a BinaryReader: a UInt16 record count, an Int16 result
 * code, then that many ST_HWCLOUD_CLIENT_USER_INFO records read back to back. Read replaces the
 * list on each call.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_USER_INFO_RESPONSE : IResponse
    {
        private UInt16 m_RecordNum;
        public UInt16 RecordNum
        {
            get { return m_RecordNum; }
            set { m_RecordNum = value; }
        }

        private Int16 m_RecordResult;
        public Int16 RecordResult
        {
            get { return m_RecordResult; }
            set { m_RecordResult = value; }
        }
        private List<ST_HWCLOUD_CLIENT_USER_INFO> m_HwMsgUserInfo;
        public List<ST_HWCLOUD_CLIENT_USER_INFO> HwMsgUserInfo
        {
            get { return m_HwMsgUserInfo; }
            set { m_HwMsgUserInfo = value; }
        }
        public void Read(BinaryReader reader)
        {
            RecordNum = reader.ReadUInt16();
            RecordResult = reader.ReadInt16();
            HwMsgUserInfo = new List<ST_HWCLOUD_CLIENT_USER_INFO>();
            // The count drives the loop, so a count of 0 leaves an empty list, and a count larger
            // than the data present makes a record's Read throw.
            for (int i = 0; i < RecordNum; i++)
            {
                ST_HWCLOUD_CLIENT_USER_INFO tmpinfo = new ST_HWCLOUD_CLIENT_USER_INFO();
                tmpinfo.Read(reader);
                HwMsgUserInfo.Add(tmpinfo);
            }
        }
    }
}
