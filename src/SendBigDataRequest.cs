/*
 * Writes one packet of a large split transfer. Write computes the total length into the inherited
 * header, writes that header, then writes the transfer fields and the packet's bytes through a
 * BinaryWriter. The constructor fixes the message type and copies the static partition size into
 * PacketSize. Callers set the totals, index and payload for each packet.
 */
using System;
using Zaltetec.Monitoring.Utility;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    // 大型数据传输的发送方请求
    public class SendBigDataRequest : MessageBase, IRequest
    {
        private UInt32 ulAllDataSize;
        /// <summary>
        /// 总共要发送的传输数据总字节数
        /// </summary>
        public UInt32 AllDataSize
        {
            get { return ulAllDataSize; }
            set { ulAllDataSize = value; }
        }

        private Int16 lReqMsgType;
        /// <summary>
        /// 本次请求对应的请求单类型	
        /// </summary>
        public Int16 ReqMsgType
        {
            get { return lReqMsgType; }
            set { lReqMsgType = value; }
        }

        private UInt16 nPacketSize;
        /// <summary>
        /// 每个分包的字节数(现在的分包大小为 24*1024 字节)
        /// </summary>
        public UInt16 PacketSize
        {
            get { return nPacketSize; }
            set { nPacketSize = value; }
        }

        private UInt16 nPacketNum;
        /// <summary>
        /// 总共需要传输的分包个数	
        /// </summary>
        public UInt16 PacketNum
        {
            get { return nPacketNum; }
            set { nPacketNum = value; }
        }

        private UInt16 nPacketIndex;
        /// <summary>
        /// 当前的分包序列号(从1开始进行编号)
        /// </summary>
        public UInt16 PacketIndex
        {
            get { return nPacketIndex; }
            set { nPacketIndex = value; }
        }

        private UInt16 ucCompState;
        /// <summary>
        /// 数据的压缩状态
        /// </summary>
        public UInt16 CompState
        {
            get { return ucCompState; }
            set { ucCompState = value; }
        }

        private UInt16 nDataBuffSize;
        public UInt16 DataBuffSize
        {
            get { return nDataBuffSize; }
            set { nDataBuffSize = value; }
        }

        // 数据缓存(压缩前的数据)
        private Byte[] dataBuff;
        public Byte[] DataBuff
        {
            get { return dataBuff; }
            set { dataBuff = value; }
        }

        /// <summary>
        /// 每个分区的大小
        /// </summary>
        public static UInt16 PartitionSize = 1024 * 24;
        public SendBigDataRequest()
        {
            this.Header.MsgType = (ushort)MessageType.SendBigData;
            this.PacketSize = SendBigDataRequest.PartitionSize;
        }

        public void Write(BinaryWriter writer)
        {
            // The 16 bytes of fields below plus the buffer.
            this.Header.Len = (UInt16)(MessageHeader.HeaderSize + 16 + this.DataBuff.Length);
            this.Header.Write(writer);

            writer.Write(this.AllDataSize);
            writer.Write(this.ReqMsgType);
            writer.Write(this.PacketSize);
            writer.Write(this.PacketNum);
            writer.Write(this.PacketIndex);
            writer.Write(this.CompState);
            // DataBuffSize is always recomputed from DataBuff here, overriding any value set
            // earlier. A buffer longer than 65535 bytes wraps in the cast, and only that wrapped
            // count of bytes is written.
            this.DataBuffSize = (UInt16)this.DataBuff.Length;
            writer.Write(this.DataBuffSize);
            writer.Write(this.DataBuff, 0, this.DataBuffSize);
        }

    };
}
