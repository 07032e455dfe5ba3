/*
 * Parses one wind farm's block of the turbine list reply: a 16-bit farm id, a 16-bit turbine
 * count, then that many 32-byte FanListInfo records.
 */
namespace Zaltetec.Monitoring.Client
{
    using System.Collections.Generic;
    using System.IO;

    public class WF_FanListInfo : IResponse
    {
        private short pWindFarmID;
        private short pWindTurbinenumber;
        private List<FanListInfo> pWindTurbinelistInfo;

        public void Read(BinaryReader reader)
        {
            this.WindFarmID = reader.ReadInt16();
            this.WindTurbinenumber = reader.ReadInt16();
            // The list is rebuilt on each Read, and a zero or negative count leaves it empty. For
            // example, a count of 3 consumes 4 + 3 × 32 = 100 bytes.
            this.WindTurbinelistInfo = new List<FanListInfo>();
            for (int i = 0; i < this.WindTurbinenumber; i++)
            {
                FanListInfo item = new FanListInfo();
                // Each record must consume exactly its 32 bytes, or every following turbine and
                // farm is read from the wrong offset.
                item.Read(reader);
                this.WindTurbinelistInfo.Add(item);
            }
        }

        public short WindFarmID
        {
            get
            {
                return this.pWindFarmID;
            }
            set
            {
                this.pWindFarmID = value;
            }
        }

        public short WindTurbinenumber
        {
            get
            {
                return this.pWindTurbinenumber;
            }
            set
            {
                this.pWindTurbinenumber = value;
            }
        }

        public List<FanListInfo> WindTurbinelistInfo
        {
            get
            {
                return this.pWindTurbinelistInfo;
            }
            set
            {
                this.pWindTurbinelistInfo = value;
            }
        }
    }
}
