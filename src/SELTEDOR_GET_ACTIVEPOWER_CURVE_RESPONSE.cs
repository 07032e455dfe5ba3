/*
 * Reads a fixed-size curve reply: the farm ID, the turbine ID, then exactly 144 signed 32-bit
 * values, 580 bytes in all.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_ACTIVEPOWER_CURVE_RESPONSE : IResponse
    {
        // 风场ID
        public Int16 nWindFieldID;

        // 风机ID
        public Int16 nConvID;

        // 数据，单位kWh, 144×4字段，每分钟的平均功率，以当天00:00为起始索引，步进为1，长度144。
        public Int32[] alDataBuff;

        public void Read(BinaryReader reader)
        {
            nWindFieldID = reader.ReadInt16();
            nConvID = reader.ReadInt16();
            alDataBuff = new int[144];
            for (int i = 0; i < 144; i++)
            {
                alDataBuff[i] = reader.ReadInt32();
            }
        }
    }
}
