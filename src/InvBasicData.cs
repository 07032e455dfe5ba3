/*
 * Decodes a block of inverter readings. It reads a 24-byte fixed part holding the time, versions,
 * four status bytes, the model and the adapter versions, then DataNum 4-byte values. Because
 * DataNum is a byte, at most 255 values follow.
 */
using Zaltetec.Monitoring.Utility;
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class InvBasicData : IResponse
    {
        public int Time { get; set; }

        public UInt32 ConvProVer { get; set; }

        public Byte InvStatus { get; set; }

        public Byte InvID { get; set; }

        public Byte DataNum { get; set; }

        public Byte InvRunningSts { get; set; }

        public UInt32 ConvModel { get; set; }

        public Int32 AdapterVer { get; set; }

        public Int32 AdapterSvnVer { get; set; }

        public UInt32[] Datas { get; set; }

        public void Read(BinaryReader reader)
        {
            Time = reader.ReadInt32();
            ConvProVer = reader.ReadUInt32();
            InvStatus = reader.ReadByte();
            InvID = reader.ReadByte();
            DataNum = reader.ReadByte();
            InvRunningSts = reader.ReadByte();
            ConvModel = reader.ReadUInt32();
            AdapterVer = reader.ReadInt32();
            AdapterSvnVer = reader.ReadInt32();
            // The array is sized from the count read above, so DataNum 3 consumes 24 + 12 = 36
            // bytes in total, and zero leaves an empty array.
            Datas = new UInt32[DataNum];
            for (int i = 0; i < Datas.Length; i++)
            {
                Datas[i] = reader.ReadUInt32();
            }
        }
    }
}
