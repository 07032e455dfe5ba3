/*
 * Holds one default permitted visitor entry and converts it to and from an 8-byte record: a 32-bit
 * user or group id, then two 16-bit fields. GetBuffer and Read handle the fields in the same
 * order, so both describe the same layout.
 */
namespace Zaltetec.Monitoring.Client
{
    using System;
    using System.IO;

    public class ST_DFAULT_PERMITED_VISITOR
    {
        private int pUserOrGroupID;
        private short pType;
        private short pReserved;
        /// <summary>
        /// ObjectSize is public and writable, but SetDefaultPermitedVisitors sizes its buffer from
        /// it, so it must stay 8 to match the 4 + 2 + 2 bytes that GetBuffer writes.
        /// </summary>
        public static int ObjectSize = 8;

        public byte[] GetBuffer()
        {
            int offset = 0;
            byte[] buffer = new byte[ObjectSize];
            byte[] sourceArray = BitConverter.GetBytes(this.lUserOrGroupID);
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            sourceArray = BitConverter.GetBytes(this.nType);
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            sourceArray = BitConverter.GetBytes(this.nRev);
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            return buffer;
        }

        /// <summary>
        /// Read consumes exactly 8 bytes, in the same order GetBuffer writes them.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            this.lUserOrGroupID = reader.ReadInt32();
            this.nType = reader.ReadInt16();
            this.nRev = reader.ReadInt16();
        }

        public int lUserOrGroupID
        {
            get
            {
                return this.pUserOrGroupID;
            }
            set
            {
                this.pUserOrGroupID = value;
            }
        }

        public short nType
        {
            get
            {
                return this.pType;
            }
            set
            {
                this.pType = value;
            }
        }

        public short nRev
        {
            get
            {
                return this.pReserved;
            }
            set
            {
                this.pReserved = value;
            }
        }
    }
}
