/*
 * Decodes a list of per-model default visitor entries: a 4-byte count, then that many entries.
 * Each entry is parsed by ST_M_SET_SINGLE_MODEL_DEFAULT_PERMITED_VISITOR_REQ.Read, which reads its
 * own nested list of variable length.
 */
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class ST_M_GET_MULTI_MODEL_DEFAULT_PERMITED_VISITOR_ACK : IResponse
    {
        public int lConvModelNum { get; set; }

        public List<ST_M_SET_SINGLE_MODEL_DEFAULT_PERMITED_VISITOR_REQ> stMGetSingleModelDefaultPermitedVisitorAck { get; set; }
        public void Read(BinaryReader reader)
        {
            lConvModelNum = reader.ReadInt32();
            stMGetSingleModelDefaultPermitedVisitorAck = new List<ST_M_SET_SINGLE_MODEL_DEFAULT_PERMITED_VISITOR_REQ>();
            // The list is always created, so a count of zero or a negative count leaves it empty
            // rather than null.
            for (int i = 0; i < lConvModelNum; ++i)
            {
                ST_M_SET_SINGLE_MODEL_DEFAULT_PERMITED_VISITOR_REQ singleModelAck = new ST_M_SET_SINGLE_MODEL_DEFAULT_PERMITED_VISITOR_REQ();
                singleModelAck.Read(reader);
                stMGetSingleModelDefaultPermitedVisitorAck.Add(singleModelAck);
            }
        }
        
    }
}
