/*
 * Reads one monthly history record: a HistDataPointInfo block followed by a fixed run of 124 Int32
 * values. That run is 496 bytes and is consumed whether or not every slot is in use.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class HisDataPointMonthRecord : IResponse
    {
        public const int MaxPointCunt = 124;

        public HistDataPointInfo HistParamInfo { get; set; }

        /// <summary>
        /// 这里的数组的顺序对应HistDataPointInfo中Param的顺序
        /// </summary>
        public Int32[] ParamValue { get; set; }
        public void Read(BinaryReader reader)
        {
            HistParamInfo = new HistDataPointInfo();
            HistParamInfo.Read(reader);
            
            ParamValue = new Int32[MaxPointCunt];
            for (int i = 0; i < MaxPointCunt; i++)
            {
                ParamValue[i] = reader.ReadInt32();
            }
        }
    }
}
