/*
 * Parses the reply to the user-group role request: a UInt16 record count, an Int16 result code,
 * then that many user-group role records. Each record is read by
 * ST_SELTEDOR_HVC_CLIENT_USERGRP_ROLE_INFO.Read from the same reader. Records vary in length, so
 * they must be read in order; none can be skipped by offset.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class ST_SELTEDOR_HVC_GET_USERGRP_ROLE_RESULTS : IResponse
    {
        private UInt16 m_unRecordNum;
        public UInt16 unRecordNum
        {
            get { return m_unRecordNum; }
            set { m_unRecordNum = value; }
        }
        private Int16 m_nRecordResult;
        public Int16 nRecordResult
        {
            get { return m_nRecordResult; }
            set { m_nRecordResult = value; }
        }
        private List<ST_SELTEDOR_HVC_CLIENT_USERGRP_ROLE_INFO> m_stHwMsgUserGrpInfo;
        public List<ST_SELTEDOR_HVC_CLIENT_USERGRP_ROLE_INFO> stHwMsgUserGrpInfo
        {
            get { return m_stHwMsgUserGrpInfo; }
            set { m_stHwMsgUserGrpInfo = value; }
        }
        public void Read(BinaryReader reader)
        {
            this.unRecordNum = reader.ReadUInt16();
            this.nRecordResult = reader.ReadInt16();
            this.stHwMsgUserGrpInfo = new List<ST_SELTEDOR_HVC_CLIENT_USERGRP_ROLE_INFO>();
            // A count of 0 gives an empty list rather than null, and a count above the data
            // present makes a nested Read throw.
            for (int i = 0; i < this.unRecordNum; ++i)
            {
                ST_SELTEDOR_HVC_CLIENT_USERGRP_ROLE_INFO info = new ST_SELTEDOR_HVC_CLIENT_USERGRP_ROLE_INFO();
                info.Read(reader);
                this.stHwMsgUserGrpInfo.Add(info);
            }
        }
    }
}
