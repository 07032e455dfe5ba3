/*
 * Defines the event-record query request and its acknowledgement as messages that share a header
 * from MessageBase. The request's constructor fixes the message type and a total length of header
 * plus 16 body bytes. Write must emit exactly those body bytes in the same order. The
 * acknowledgement reads the header back and then one unsigned 32-bit status.
 */
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    #region 3.44 定时查询事件记录数据
    /*--------------定时查询事件记录数据请求------------------*/
    public class EventRecordDataRequest : MessageBase, IRequest
    {
        #region 成员字段

        private int m_lStartTime;		/** 起始时间 */
        private int m_lEndTime;		/** 终止时间 */
        private short m_nEventCode;	/** 事件编码 */
        private sbyte m_cEventType;	/** 事件类型 */
        private sbyte m_cEventState;	/** 事件状态 0：未处理/1：已修复*/
        private short m_nInvFrom;	/** 换流阀, -1：所有，大于0：具体值 */
        private sbyte m_cDevFrom;	/** 机组, -1：所有，大于0：具体值 */
        private sbyte m_cRsv;	/** 保留位，用于4字节对齐，0x0 */

        #endregion

        #region 属性

        public int StartTime
        {
            get { return m_lStartTime; }
            set { m_lStartTime = value; }
        }

        public int EndTime
        {
            get { return m_lEndTime; }
            set { m_lEndTime = value; }
        }

        public short EventCode
        {
            get { return m_nEventCode; }
            set { m_nEventCode = value; }
        }

        public sbyte EventType
        {
            get { return m_cEventType; }
            set { m_cEventType = value; }
        }

        public sbyte EventState
        {
            get { return m_cEventState; }
            set { m_cEventState = value; }
        }

        public short InvFrom
        {
            get { return m_nInvFrom; }
            set { m_nInvFrom = value; }
        }

        public sbyte DevFrom
        {
            get { return m_cDevFrom; }
            set { m_cDevFrom = value; }
        }

        public sbyte Rsv
        {
            get { return m_cRsv; }
            set { m_cRsv = value; }
        }

        #endregion

        public EventRecordDataRequest()
        {
            Header.MsgType = (ushort)MessageType.EventReq;
            // The body size is 4+4+2+1+1+2+1+1 = 16, matching the overloads Write ends up using.
            // Any field that is added, removed or retyped must be reflected here as well.
            Header.Len = (ushort)(MessageHeader.HeaderSize + 4 + 4 + 2 + 1 + 1 + 2 + 1 + 1);

            // Every field starts at -1, so an untouched request sends all-0xFF bytes for each
            // filter. Per the field comments, -1 in InvFrom and DevFrom selects all.
            StartTime = -1;
            EndTime = -1;
            EventCode = -1;
            EventType = -1;
            EventState = -1;
            InvFrom = -1;
            DevFrom = -1;
            Rsv = -1;
        }

        /*---写---*/
        public void Write(BinaryWriter writer)
        {
            // The header goes first, carrying the MsgType and Len set in the constructor.
            Header.Write(writer);

            writer.Write(StartTime);
            writer.Write(EndTime);
            writer.Write(EventCode);
            // BinaryWriter picks the overload by static type, so the sbyte fields take one byte
            // each and the shorts take two; together the body comes to 16 bytes.
            writer.Write(EventType);
            writer.Write(EventState);
            writer.Write(InvFrom);
            writer.Write(DevFrom);
            writer.Write(Rsv);
        }
    }
    /*--------------定时查询事件记录数据应答------------------*/
    public class EventRecordDataAck : MessageBase, IResponse
    {
        #region 成员字段

        private uint m_ulAck;		/** 应答状态 */

        #endregion
        #region 属性

        public uint Ack
        {
            get { return m_ulAck; }
            set { m_ulAck = value; }
        }
        #endregion
        #region 方法
        /// <summary>
        /// Expects the stream to be positioned at the header; after it, exactly four bytes of
        /// status are consumed.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            Header.Read(reader);
            Ack = reader.ReadUInt32();
        }
        #endregion
    }
    #endregion
}
