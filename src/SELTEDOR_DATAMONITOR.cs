/*
 * Decodes a wind-field real-time report from a binary stream. The report reads its message header
 * through the base class, then two 32-bit values and an embedded block of field-level values. It
 * then reads a count followed by that many per-unit records. Every field is read in a fixed order
 * with BinaryReader, so any change to the read sequence shifts all later fields.
 */
using System.Collections.Generic;
using System.IO;
using Zaltetec.Monitoring.Utility;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 风场机组基本信息结构体
    /// </summary>
    public class WindfieldBasicData : IResponse
    {
        /// <summary>
        /// Read always fills exactly this many ints, so the block is 2 + 2 + 30 × 4 = 124 bytes
        /// whatever DataNum holds.
        /// </summary>
        public const int WFPDATANUM = 30;
        private ushort dataNum;
        private ushort rsv;
        private int[] datas;
        public ushort DataNum
        {
            get { return dataNum; }
            set { dataNum = value; }
        }

        public ushort Rsv
        {
            get { return rsv; }
            set { rsv = value; }
        }
        /// <summary>
        /// 数据长度30
        /// </summary>
        public int[] Datas
        {
            get { return datas; }
            set { datas = value; }
        }


        #region IResponse 成员

        /// <summary>
        /// 读取byte数组
        /// </summary>
        /// <param name="reader"></param>
        public void Read(BinaryReader reader)
        {
            DataNum = reader.ReadUInt16();
            Rsv = reader.ReadUInt16();
            // A new array replaces any previous one on each call. DataNum is not consulted, so its
            // value does not change how many ints are consumed.
            Datas = new int[WFPDATANUM];
            for (int i = 0; i < Datas.Length; i++)
            {
                Datas[i] = reader.ReadInt32();
            }
        }

        #endregion
    }

    /// <summary>
    /// 实时报文
    /// </summary>
    public class WindFieldRealTimeReport : MessageBase, IResponse
    {
        private int time;

        public int Time
        {
            get { return time; }
            set { time = value; }
        }
        private int serProVer;

        public int SerProVer
        {
            get { return serProVer; }
            set { serProVer = value; }
        }
        private WindfieldBasicData _WindfieldData;

        public WindfieldBasicData WindfieldData
        {
            get { return _WindfieldData; }
            set { _WindfieldData = value; }
        }

        private int invNum;

        public int InvNum
        {

            get { return invNum; }
            set { invNum = value; }
        }

        private List<InvBasicData> invDatas;

        public List<InvBasicData> InvDatas
        {
            get { return invDatas; }
            set
            {
                invDatas = value;
            }
        }

        /// <summary>
        /// Creating the basic-data block here lets Read call WindfieldData.Read directly; assigning
        /// null to WindfieldData before Read would make that call fail.
        /// </summary>
        public WindFieldRealTimeReport()
        {
            this._WindfieldData = new WindfieldBasicData();
        }

        /// <summary>
        /// 读取byte数组
        /// </summary>
        /// <param name="reader"></param>
        public void Read(BinaryReader reader)
        {
            base.Header.Read(reader);
            Time = reader.ReadInt32();
            SerProVer = reader.ReadInt32();
            WindfieldData.Read(reader);
            // InvNum drives the loop below: zero or a negative value yields an empty list and
            // reads no records.
            InvNum = reader.ReadInt32();

            InvDatas = new List<InvBasicData>();
            for (int i = 0; i < InvNum; i++)
            {
                InvBasicData inv = new InvBasicData();
                inv.Read(reader);
                InvDatas.Add(inv);
            }
        }
    }
}
