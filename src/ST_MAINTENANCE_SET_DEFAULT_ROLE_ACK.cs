/*
 * Reads a reply holding a 32-bit record count followed by that many
 * ST_MAINTENANCE_SET_DEFAULT_ROLE_INFO entries, each decoding itself from the shared reader in
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class ST_MAINTENANCE_SET_DEFAULT_ROLE_ACK : IResponse
    {
        // 个数
        private Int32 recordNum;

        private List<ST_MAINTENANCE_SET_DEFAULT_ROLE_INFO> defaultRoleInfo;

        public Int32 lRecordNum
        {
            get { return recordNum; }
            set { recordNum = value; }
        }
        
        public List<ST_MAINTENANCE_SET_DEFAULT_ROLE_INFO> stMaintenanceSetDefaultRoleInfo
        {
            get { return defaultRoleInfo; }
            set { defaultRoleInfo = value; }
        }

        public void Read(BinaryReader reader)
        {
            //个数
            lRecordNum = reader.ReadInt32();

            stMaintenanceSetDefaultRoleInfo = new List<ST_MAINTENANCE_SET_DEFAULT_ROLE_INFO>();
            // A zero or negative count leaves an empty, non-null list; entries are appended in the
            // order they are read.
            for (int i = 0; i < lRecordNum; i++)
            {
                ST_MAINTENANCE_SET_DEFAULT_ROLE_INFO info = new ST_MAINTENANCE_SET_DEFAULT_ROLE_INFO();
                info.Read(reader);
                stMaintenanceSetDefaultRoleInfo.Add(info);
            }
        }
    }
}
