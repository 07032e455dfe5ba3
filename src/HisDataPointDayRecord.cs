/*
 * Reads one measuring point's day history from a reply body: first its HistDataPointInfo, then
 * exactly 144 Int32 values. Each record therefore takes the info's size plus 576 bytes, and
 * HistDataDayResponse reads several of them in a row.
 */
namespace Zaltetec.Monitoring.Client
{
    using System.IO;

    public class HisDataPointDayRecord : IResponse
    {
        /// <summary>
        /// Fixed count of values per record: 144 × 4 bytes = 576 bytes, whatever the header says.
        /// </summary>
        public const int MaxPointCunt = 144;

        /// <summary>
        /// 测点信息
        /// </summary>
        private HistDataPointInfo histParamInfo;

        /// <summary>
        /// 测点数值
        /// </summary>
        private int[] paramValue;

        public HistDataPointInfo HistParamInfo
        {
            get => this.histParamInfo;
            set => this.histParamInfo = value;
        }

        public int[] ParamValue
        {
            get
            {
                return this.paramValue;
            }

            set
            {
                this.paramValue = value;
            }
        }

        /// <summary>
        /// The reader must be at the start of a record; a short stream makes ReadInt32 throw
        /// EndOfStreamException.
        /// </summary>
        public void Read(System.IO.BinaryReader reader)
        {
            this.HistParamInfo = new HistDataPointInfo();
            this.HistParamInfo.Read(reader);

            this.ParamValue = new int[MaxPointCunt];
            for (int i = 0; i < MaxPointCunt; i++)
            {
                this.ParamValue[i] = reader.ReadInt32();
            }
        }
    }
}
