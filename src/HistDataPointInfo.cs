/*
 * Describes one history data point as a 4-byte record that is read and written in the same layout:
 * inverter byte, parameter byte, then a UInt16 reserved word.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 选择召获历史数据测点请求对象
    /// </summary>
    public class HistDataPointInfo: IResponse, IRequest
    {
        /// <summary>
        /// 召唤逆变器ID，无效对象，不召唤
        /// </summary>
        byte m_InvID;
        
        /// <summary>
        /// 召唤逆变器参数ID，无效对象，不召唤
        /// </summary>
        byte m_ParamID;

        /// <summary>
        /// 保留字，必须为0
        /// </summary>
        UInt16 m_Rsv;

        /// <summary>
        /// 逆变器ID
        /// </summary>
        public Byte InvID
        {
            get { return m_InvID; }
            set { m_InvID = value; }
        }

        /// <summary>
        /// 参数ID
        /// </summary>
        public Byte ParamID
        {
            get { return m_ParamID; }
            set { m_ParamID = value; }
        }

        /// <summary>
        /// 保留字，对齐缓冲区
        /// </summary>
        public UInt16 Rsv
        {
            get { return m_Rsv; }
            set { m_Rsv = value; }
        }

        /// <summary>
        /// 数据长度
        /// </summary>
        static public Int32 Length
        {
            get
            {
                // Equals the bytes Read and Write handle: 1 + 1 + 2.
                return 4;//sizeof
            }
        }

        public void Read(BinaryReader reader)
        {
            InvID = reader.ReadByte();
            ParamID = reader.ReadByte();
            Rsv = reader.ReadUInt16();
        }

        #region IRequest 成员

        /// <summary>
        /// This is an explicit interface implementation, so Write can be reached only through an
        /// IRequest reference. The field order mirrors Read, so a written record reads back
        /// unchanged.
        /// </summary>
        void IRequest.Write(BinaryWriter writer)
        {
            writer.Write(InvID);
            writer.Write(ParamID);
            // Rsv is written as given; the field note requires it to be 0.
            writer.Write(Rsv);
        }

        #endregion
    }
}
