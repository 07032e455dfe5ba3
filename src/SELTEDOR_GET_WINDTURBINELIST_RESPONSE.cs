/*
 * Parses the wind turbine list reply: a version number, a farm count, then that many per-farm
 * blocks, each handed to WF_FanListInfo.Read, which in turn reads its own turbines. Reading starts
 * at Version, and no message header is consumed here.
 */
namespace Zaltetec.Monitoring.Client
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    public class SELTEDOR_GET_WINDTURBINELIST_RESPONSE : IResponse
    {
        private int pVersion;
        private int pWindFarmNum;
        private List<WF_FanListInfo> pWindFarmWindTurbinelistinfo;

        public void Read(BinaryReader reader)
        {
            this.Version = reader.ReadInt32();
            this.WindFarmNum = reader.ReadInt32();
            // A fresh list is built on each call, so a second Read replaces the entries instead of
            // adding to them; a count of zero or less leaves the list empty.
            this.WindFarmWindTurbinelistinfo = new List<WF_FanListInfo>();
            for (int i = 0; i < this.WindFarmNum; i++)
            {
                WF_FanListInfo item = new WF_FanListInfo();
                item.Read(reader);
                this.WindFarmWindTurbinelistinfo.Add(item);
            }
        }

        public int Version
        {
            get
            {
                return this.pVersion;
            }
            set
            {
                this.pVersion = value;
            }
        }

        public int WindFarmNum
        {
            get
            {
                return this.pWindFarmNum;
            }
            set
            {
                this.pWindFarmNum = value;
            }
        }

        public List<WF_FanListInfo> WindFarmWindTurbinelistinfo
        {
            get
            {
                return this.pWindFarmWindTurbinelistinfo;
            }
            set
            {
                this.pWindFarmWindTurbinelistinfo = value;
            }
        }
    }
}
