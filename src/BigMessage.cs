/*
 * Serializes a message with the big-data header type whose body holds a total size, a request
 * type, packet size, count and index fields, CompState and a length-prefixed byte array. Write and
 * Read use one field order, header first. CompState sits ahead of the length and the data, so the
 * two methods must change together.
 */
using System;
using System.IO;


namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 客户端大包消息
    /// </summary>
    public class BigMessage : MessageBase, IRequest, IResponse
    {
        public uint AllDataSize
        {
            get;
            set;
        }
        public short ReqMsgType
        {
            get;
            set;
        }
        public UInt16 PacketSize
        {
            get;
            set;
        }
        public UInt16 PacketNum
        {
            get;
            set;
        }
        public UInt16 PacketIndex
        {
            get;
            set;
        }
        public UInt16 DataBuffSize
        {
            get;
            set;
        }
        public Byte[] DataBuff
        {
            get;
            set;
        }
        public UInt16 CompState
        {
            get;
            set;
        }
        public BigMessage() : base()
        {
            this.Header.MsgType = (ushort)MessageType.BigDataMessage;
        }
        public void Write(BinaryWriter writer)
        {
           
            Header.Write(writer);
            writer.Write(AllDataSize);
            writer.Write(ReqMsgType);
            writer.Write(PacketSize);
            writer.Write(PacketNum);
            writer.Write(PacketIndex);
            writer.Write(CompState);
            // The length prefix is taken from DataBuff.Length here and replaces any value set
            // earlier. DataBuff must be non-null and at most 65535 bytes for the prefix to match
            // the bytes that follow.
            this.DataBuffSize = (UInt16)(DataBuff.Length);
            writer.Write(DataBuffSize);
            writer.Write(DataBuff);
        }

        public void Read(BinaryReader reader)
        {
            Header.Read(reader);
            AllDataSize = reader.ReadUInt32();
            ReqMsgType = reader.ReadInt16();
            PacketSize = reader.ReadUInt16();
            PacketNum = reader.ReadUInt16();
            PacketIndex = reader.ReadUInt16();
            CompState = reader.ReadUInt16();
            DataBuffSize = reader.ReadUInt16();
            // BinaryReader.ReadBytes returns fewer bytes than asked if the stream ends early.
            DataBuff = reader.ReadBytes(DataBuffSize);
            
        }
    }

}
