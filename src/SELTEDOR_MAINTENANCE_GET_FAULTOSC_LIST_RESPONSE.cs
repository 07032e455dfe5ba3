/*
 * Parses a fault-oscillogram list reply. A 12-byte prefix (type code, wind farm ID, converter ID,
 * identify code) is followed by a nested CldFileListResponse read from the same reader.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_MAINTENANCE_GET_FAULTOSC_LIST_RESPONSE : IResponse
    {
        UInt32 u_TypeIdentifyCode;
        public UInt32 TypeIdentifyCode
        {
            get { return u_TypeIdentifyCode; }
            set { u_TypeIdentifyCode = value; }
        }

        Int16 n_WindFarmID;
        public Int16 WindFarmID
        {
            get { return n_WindFarmID; }
            set { n_WindFarmID = value; }
        }

        Int16 n_ConvID;
        public Int16 ConvID
        {
            get { return n_ConvID; }
            set { n_ConvID = value; }
        }

        Int32 l_IdentifyCode;
        public Int32 IdentifyCode
        {
            get { return l_IdentifyCode; }
            set { l_IdentifyCode = value; }
        }

        CldFileListResponse _results;
        public CldFileListResponse Results
        {
            get { return _results; }
            set { _results = value; }
        }
    
        /// <summary>
        /// The nested reply consumes its own 8-byte header plus 16 bytes per record, so a reply
        /// with 3 records uses 12 + 8 + 48 = 68 bytes in total. The prefix fields must stay in this
        /// order.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            TypeIdentifyCode = reader.ReadUInt32();
            WindFarmID = reader.ReadInt16();
            ConvID = reader.ReadInt16();
            IdentifyCode = reader.ReadInt32();

            Results = new CldFileListResponse();
            Results.Read(reader);
        }
    }
}
