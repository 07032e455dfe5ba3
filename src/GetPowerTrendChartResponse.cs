/*
 * Decodes a power trend chart reply from a BinaryReader into fields that plain get/set properties
 * expose. Read first lets the inherited Header consume its bytes. It then reads two single-byte
 * identifiers, a 16-bit point count and a 32-bit rated power. Last, it reads that many 32-bit
 * samples into a new list.
 */
using System.Collections.Generic;
using System.IO;
namespace Zaltetec.Monitoring.Client
{
	internal class GetPowerTrendChartResponse : MessageBase, IResponse
	{
        /// <summary>
        /// 对话唯一标识
        /// </summary>
		private byte convID;

        /// <summary>
        /// confirm唯一标识
        /// </summary>
        private byte rsv;

        /// <summary>
        /// 数据点个数
        /// </summary>
        private short dataPointNum;

        /// <summary>
        /// 额定功率
        /// </summary>
        private int ratPower;

        /// <summary>
        /// 功率数据
        /// </summary>
        private List<int> dataBuff;

        /// <summary>
        /// 获取设置 对话唯一标识
        /// </summary>
		public byte ConvID
		{
			get
			{
				return this.convID;
			}
			set
			{
				this.convID = value;
			}
		}

        /// <summary>
        /// 获取设置 confirm唯一标识
        /// </summary>
        public byte Rsv
        {
            get
            {
                return this.rsv;
            }
            set
            {
                this.rsv = value;
            }
        }

        /// <summary>
        /// 获取设置 数据点个数
        /// </summary>
        public short DataPointNum
        {
            get
            {
                return this.dataPointNum;
            }
            set
            {
                this.dataPointNum = value;
            }
        }

        /// <summary>
        /// 获取设置 额定功率
        /// </summary>
        public int RatPower
        {
            get
            {
                return this.ratPower;
            }
            set
            {
                this.ratPower = value;
            }
        }

        /// <summary>
        ///获取设置 功率数据
        /// </summary>
        public List<int> DataBuff
        {
            get
            {
                return this.dataBuff;
            }
            set
            {
                this.dataBuff = value;
            }
        }

		/// <summary>
		/// Field order must match the wire layout exactly, since reading out of order misaligns
		/// every later value. BinaryReader decodes multi-byte integers little-endian. Each call
		/// replaces DataBuff.
		/// </summary>
		public void Read(BinaryReader reader)
		{
            this.Header.Read(reader);
            this.ConvID = reader.ReadByte();
            this.Rsv = reader.ReadByte();
            this.DataPointNum = reader.ReadInt16();
            this.RatPower = reader.ReadInt32();
            DataBuff = new List<int>();
            // Runs DataPointNum times, so a count of 3 reads 12 bytes. A count of zero or less
            // leaves DataBuff empty. A stream shorter than the count makes ReadInt32 throw
            // EndOfStreamException.
            for (int i = 0; i < DataPointNum; i++)
            {
                this.DataBuff.Add(reader.ReadInt32());
            }
     	}
 	}
}
