/*
 * Holds one converter model with its default permitted visitors. Read decodes it and GetBuffer
 * encodes it in the same order: a 4-byte model, a 4-byte count, then each visitor. GetBuffer
 * relies on the count field and the list agreeing.
 */
using System.Collections.Generic;
using System.IO;
using System;

namespace Zaltetec.Monitoring.Client
{
    public class ST_M_SET_SINGLE_MODEL_DEFAULT_PERMITED_VISITOR_REQ
    {
        public int lConvModel { get; set; }

        public int lDefaultPermitedVistorNum { get; set; }

        public List<ST_DFAULT_PERMITED_VISITOR> stDefaultPermitedVisitor { get; set; }

        public void Read(BinaryReader reader)
        {
            lConvModel = reader.ReadInt32();
            lDefaultPermitedVistorNum = reader.ReadInt32() ;
            stDefaultPermitedVisitor = new List<ST_DFAULT_PERMITED_VISITOR>();
            // A zero or negative count skips the loop and leaves an empty list.
            for (int i = 0; i < lDefaultPermitedVistorNum; ++i)
            {
                ST_DFAULT_PERMITED_VISITOR permitedVisitor = new ST_DFAULT_PERMITED_VISITOR();
                permitedVisitor.Read(reader);
                stDefaultPermitedVisitor.Add(permitedVisitor);
            }
        }

        public byte[] GetBuffer()
        {
            // The size comes from the count field, not from the list: a count of 2 gives 8 + 2 ×
            // ST_DFAULT_PERMITED_VISITOR.ObjectSize bytes.
            byte[] buffer = new byte[8 + ST_DFAULT_PERMITED_VISITOR.ObjectSize * lDefaultPermitedVistorNum];
            int index = 0;
            byte[] tempBuffer = null;

            tempBuffer = BitConverter.GetBytes(lConvModel);
            Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
            index += tempBuffer.Length;

            tempBuffer = BitConverter.GetBytes(lDefaultPermitedVistorNum);
            Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
            index += tempBuffer.Length;

            // The list must hold at least lDefaultPermitedVistorNum entries or the indexing throws
            // ArgumentOutOfRangeException. Any entries beyond the count are not written.
            for (int i = 0; i < lDefaultPermitedVistorNum; ++i)
            {
                tempBuffer = stDefaultPermitedVisitor[i].GetBuffer();
                Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
                index += tempBuffer.Length;
            }

            return buffer;
        }


    }
}
