/*
 * Holds a maintenance-order key (wind field, converter, order number) and converts it both ways
 * using the same 8-byte layout. Read consumes 2+2+4 bytes from a BinaryReader, and GetBuffer
 * produces those bytes in that order.
 */
using System;
using System.Text;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class ST_MAINTENANCE_UPDATE_INFO : IResponse
    {
        private Int16 windFieldID;
        private Int16 convID;
        private Int32 maintenanceOrder;
        
        public short nWindFieldID { get => windFieldID; set => windFieldID = value; }
        public short nConvID { get => convID; set => convID = value; }
        public int lMaintenanceOrder { get => maintenanceOrder; set => maintenanceOrder = value; }

        public void Read(BinaryReader reader)
        {
            nWindFieldID = reader.ReadInt16();
            nConvID = reader.ReadInt16();
            lMaintenanceOrder = reader.ReadInt32();
        }

        public byte[] GetBuffer()
        {
            // 8 = 2 (short) + 2 (short) + 4 (int). BitConverter uses host byte order, whereas
            // BinaryReader in Read always reads little-endian.
            byte[] retArray = new byte[8];
            int offset = 0;
            byte[] data;
            data = BitConverter.GetBytes(nWindFieldID);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;
            data = BitConverter.GetBytes(nConvID);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;
            data = BitConverter.GetBytes(lMaintenanceOrder);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;
            return retArray;
        }
    }
}
