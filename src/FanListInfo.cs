/*
 * Converts one 32-byte turbine record between its binary form and the six properties. Read pulls
 * the fields from a BinaryReader in a fixed order, and GetBuffer writes the same fields in the
 * same order into a new 32-byte array: a signed byte, a byte, a 16-bit value, two 32-bit values
 * and a 20-byte UTF-8 text field. WF_FanListInfo calls Read once per turbine, so each call must
 * consume exactly 32 bytes or every later record is read from the wrong place.
 */
namespace Zaltetec.Monitoring.Client
{
    using System;
    using System.IO;
    using System.Text;

    public class FanListInfo
    {
        /// <summary>
        /// The order of these backing fields has no effect on the wire layout, which Read and
        /// GetBuffer set by the order of their own steps.
        /// </summary>
        private sbyte pType;
        private byte ucReserved;
        private short pWindTurbineID;
        private int pDeviceModel;
        private int pMntrProtocal;
        private string pDeviceNumber;

        public void Read(BinaryReader reader)
        {
            this.cType = reader.ReadSByte();
            this.acRsv = reader.ReadByte();
            this.WindTurbineID = reader.ReadInt16();
            this.DeviceModel = reader.ReadInt32();
            this.MntrProtocal = reader.ReadInt32();
            // The text field always takes 20 bytes on the wire; ReadBytes returns fewer only when
            // the stream ends first.
            byte[] bytes = reader.ReadBytes(20);
            string str = Encoding.UTF8.GetString(bytes);
            // Every NUL character is removed, not only the trailing padding, so "AB" followed by
            // 18 zero bytes becomes "AB".
            this.DeviceNumber = str.Replace("\0", "");
        }

        public byte[] GetBuffer()
        {
            // offset advances after each copy to 1, 2, 4, 8 and 12, then to 32 once DeviceNumber
            // and its padding are written.
            int offset = 0;
            // 0x20 is 32 = 1 + 1 + 2 + 4 + 4 + 20, the sum of the field widths copied below.
            byte[] buffer = new byte[0x20];
            byte[] sourceArray = new byte[] { (byte) this.cType };
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            sourceArray = new byte[] { this.acRsv };
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            sourceArray = BitConverter.GetBytes(this.WindTurbineID);
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            sourceArray = BitConverter.GetBytes(this.DeviceModel);
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            sourceArray = BitConverter.GetBytes(this.MntrProtocal);
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            // DeviceNumber must be non-null. The text plus padding fills 20 bytes; a longer
            // encoding is cut at 20.
            sourceArray = Encoding.UTF8.GetBytes(this.DeviceNumber);
            Array.Resize(ref sourceArray, Math.Min(sourceArray.Length, 20));
            Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
            offset += sourceArray.Length;
            // A new array is zero-filled, so the padding copy writes zeros, which Read strips out
            // again.
            if (sourceArray.Length < 20)
            {
                sourceArray = new byte[20 - sourceArray.Length];
                Buffer.BlockCopy(sourceArray, 0, buffer, offset, sourceArray.Length);
                offset += sourceArray.Length;
            }
            return buffer;
        }

        public sbyte cType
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

        public byte acRsv
        {
            get
            {
                return this.ucReserved;
            }
            set
            {
                this.ucReserved = value;
            }
        }

        public short WindTurbineID
        {
            get
            {
                return this.pWindTurbineID;
            }
            set
            {
                this.pWindTurbineID = value;
            }
        }

        public int DeviceModel
        {
            get
            {
                return this.pDeviceModel;
            }
            set
            {
                this.pDeviceModel = value;
            }
        }

        public int MntrProtocal
        {
            get
            {
                return this.pMntrProtocal;
            }
            set
            {
                this.pMntrProtocal = value;
            }
        }

        public string DeviceNumber
        {
            get
            {
                return this.pDeviceNumber;
            }
            set
            {
                this.pDeviceNumber = value;
            }
        }
    }
}
