/*
 * Decodes one 12-byte event-log entry: two Int32 times, one packed Int16 that carries both the
 * event code and a display flag, then two single bytes.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 召唤告警（事件log）响应中的结构体
    /// </summary>
    public class EventRecord : IResponse
    {

        private Int32 m_EventTime;
        /// <summary>
        /// 事件发生时间
        /// </summary>
        public Int32 EventTime
        {
            get { return m_EventTime; }
            set { m_EventTime = value; }
        }

        private Int32 m_EventEndTime;
        /// <summary>
        /// 事件结束时间
        /// </summary>
        public Int32 EventEndTime
        {
            get { return m_EventEndTime; }
            set { m_EventEndTime = value; }
        }

        private Int16 m_EventCode;
        /// <summary>
        /// 事件代码
        /// </summary>
        public Int16 EventCode
        {
            get { return m_EventCode; }
            set { m_EventCode = value; }
        }

        private Boolean m_Display;
        /// <summary>
        /// 事件是否是显示类告警
        /// </summary>
        public Boolean Display
        {
            get { return m_Display; }
            set { m_Display = value; }
        }

        private Byte m_EventDetail;
        /// <summary>
        /// 故障细节
        /// </summary>
        public Byte EventDetail
        {
            get { return m_EventDetail; }
            set { m_EventDetail = value; }
        }

        private Byte m_InvFrom;
        /// <summary>
        /// 逆变器来源，初始驿维护用
        /// </summary>
        public Byte InvFrom
        {
            get { return m_InvFrom; }
            set { m_InvFrom = value; }
        }       

        public void Read(BinaryReader reader)
        {
            EventTime = reader.ReadInt32();
            EventEndTime = reader.ReadInt32();
            
            // Bit 0 is the display flag and bits 1 to 15 are the event code. For example, raw
            // 0x0007 gives EventCode 3 with Display false, and raw 0x0006 gives EventCode 3 with
            // Display true.
            Int16 rawCode = reader.ReadInt16();
            // rawCode is sign-extended to int before masking, but 0xFFFE keeps only the low 16
            // bits, so the shift gives 0 to 32767. Raw 0x8003 becomes 0x8002 >> 1 = 0x4001 =
            // 16385, never a negative code.
            EventCode = (Int16)((rawCode & 0xFFFE) >> 1);
            // A clear low bit means a display alarm; a set bit means it is not one.
            Display = (rawCode & 0x0001) == 0;
                        
            // These two bytes end the record at 4 + 4 + 2 + 1 + 1 = 12 bytes.
            EventDetail = reader.ReadByte();
            InvFrom = reader.ReadByte();
        }
    }
}
