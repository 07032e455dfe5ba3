/*
 * Base for outgoing messages: it creates a MessageHeader on first access, stamped with a value
 * from a process-wide counter, and lets derived types override GetBuffer, which returns null here.
 */
using System;


namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 报文基类
    /// </summary>
    public class MessageBase
    {
        private static long identifier = 0;

        /// <summary>
        /// 消息标识码
        /// </summary>
        public static uint Identifier
        {
            get
            {
                // Once the counter reaches uint.MaxValue it is reset to zero, so the increment
                // below yields 1 again and the cast to uint stays in range.
                System.Threading.Interlocked.CompareExchange(ref identifier, 0, uint.MaxValue);
                return (uint)System.Threading.Interlocked.Increment(ref identifier);
            }
        }

        private MessageHeader header;

        /// <summary>
        /// 更新数据长度
        /// </summary>
        /// <param name="size"></param>
        public void UpdateSize(UInt16 size)
        {
            header.Len = size;
        }

        /// <summary>
        /// 获取报文字节流
        /// </summary>
        /// <returns></returns>
        public virtual byte[] GetBuffer()
        {
            return null;
        }

        /// <summary>
        /// 获取报文头
        /// </summary>
        public MessageHeader Header
        {
            get
            {
                // Each message draws one counter value on first access and keeps it; UpdateSize
                // writes the field directly, so Header must be read before it is called.
                if (header == null)
                {
                    header = new MessageHeader();
                    header.IdentifyCode = Identifier;
                }
                return header;
            }
            set
            {
                header = value;
            }
        }
    }
}
