/*
 * Carries the connection handshake in both directions. The constructor presets the message type,
 * length and local protocol versions. The same 64-byte body is written or read, with or without
 * the header: five UInt32 version fields, a server-type byte and 43 reserved bytes. Read and
 * ReadWithoutHeader both change a ServerType of 0 to 1.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 客户端初始化通知消息(00下发与80应答公用)
    /// </summary>
    public class InitialConnectMessage : MessageBase, IRequest, IResponse
    {
        // 对象大小
        public static int ObjectSize = 64;

        // 规约当前版本
        public const int LocalProtocolVer = 3;

        // 08当前版本
        public const int CldProtocolVer = 1;

        private uint m_ProtocalVer; //规约版本号
        private uint m_ResourceVer;//资源版本号，客户端名称版本号
        private uint m_MntrProtocalVer;//监视器层协议号
        private uint m_ServerSoftWareVer;//后台软件版本号
        private uint m_ServerSoftWareSvnVer;//后台软件SVN版本号
        private byte m_ServerType;//服务端标识
        /// <summary>
        /// Written as-is, so it must stay 43 bytes long for the body to match the header length.
        /// </summary>
        public byte[] Rsv = new byte[43];

        // 规约版本号
        public UInt32 ProtocalVer
        {
            get { return this.m_ProtocalVer; }
            set { this.m_ProtocalVer = value; }
        }

        // 客户端资源版本号
        public UInt32 ResourceVer
        {
            get { return this.m_ResourceVer; }
            set { this.m_ResourceVer = value; }
        }

        // 监视器层协议号
        public UInt32 MntrProtocalVer
        {
            get { return this.m_MntrProtocalVer; }
            set { this.m_MntrProtocalVer = value; }
        }

        // 后台软件当前版本号
        public UInt32 ServerSoftWareVer
        {
            get { return this.m_ServerSoftWareVer; }
            set { this.m_ServerSoftWareVer = value; }
        }

        // 后台软件SVN版本号
        public UInt32 ServerSoftWareSvnVer
        {
            get { return this.m_ServerSoftWareSvnVer; }
            set { this.m_ServerSoftWareSvnVer = value; }
        }

        // 后台类型
        public Byte ServerType
        {
            get { return this.m_ServerType; }
            set { this.m_ServerType = value; }
        }

        public InitialConnectMessage()
        {
            this.Header.MsgType = (ushort)MessageType.InitialConnect;
            // Five UInt32 fields (20 bytes) plus 44 bytes for ServerType and Rsv, so Len =
            // HeaderSize + 64, which equals HeaderSize + ObjectSize.
            this.Header.Len = (ushort)(MessageHeader.HeaderSize + 4 + 4 + 4 + 4 + 4+44);
            this.ProtocalVer = LocalProtocolVer;
            this.ResourceVer = CldProtocolVer;
            
        }

        public void Read(BinaryReader reader)
        {
            Header.Read(reader);
            ProtocalVer = reader.ReadUInt32();
            ResourceVer = reader.ReadUInt32();
            MntrProtocalVer = reader.ReadUInt32();
            ServerSoftWareVer = reader.ReadUInt32();
            ServerSoftWareSvnVer = reader.ReadUInt32();
            ServerType = reader.ReadByte();
            // A received 0 is stored as 1, so ServerType is never 0 after reading, and a later
            // Write sends 1 rather than the original 0.
            if (ServerType == 0)
            {
                ServerType = 1;
            }
            // Replaces the array. If the stream ends early it holds fewer than 43 bytes, and a
            // later Write then sends fewer bytes.
            Rsv = reader.ReadBytes(43);
        }

        public void Write(BinaryWriter writer)
        {
            Header.Write(writer);
            writer.Write(ProtocalVer);
            writer.Write(ResourceVer);
            writer.Write(MntrProtocalVer);
            writer.Write(ServerSoftWareVer);
            writer.Write(ServerSoftWareSvnVer);
            writer.Write(ServerType);
            writer.Write(Rsv);
        }

        /// <summary>
        /// Uses the same field order as Write, without the header.
        /// </summary>
        public void WriteWithoutHeader(BinaryWriter writer)
        {
            writer.Write(ProtocalVer);
            writer.Write(ResourceVer);
            writer.Write(MntrProtocalVer);
            writer.Write(ServerSoftWareVer);
            writer.Write(ServerSoftWareSvnVer);
            writer.Write(ServerType);

            writer.Write(Rsv);
        }

        /// <summary>
        /// Mirrors Read without Header.Read, including the 0-to-1 mapping of ServerType.
        /// </summary>
        public void ReadWithoutHeader(BinaryReader reader)
        {
            ProtocalVer = reader.ReadUInt32();
            ResourceVer = reader.ReadUInt32();
            MntrProtocalVer = reader.ReadUInt32();
            ServerSoftWareVer = reader.ReadUInt32();
            ServerSoftWareSvnVer = reader.ReadUInt32();
            ServerType = reader.ReadByte();
            if (ServerType == 0)
            {
                ServerType = 1;
            }

            Rsv = reader.ReadBytes(43);
        }
    } // class InitialConnectMessage
}
