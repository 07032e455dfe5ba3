/*
 * Builds a file-list request message and serializes it two ways. Write emits the message header
 * and then six fields through a BinaryWriter, while GetBuffer returns only those six fields as a
 * 16-byte array, with no header. The constructor sets the message type and total length, sets both
 * time bounds to -1 and the other fields to 0, and callers adjust the properties before
 * serializing.
 */
using System;
using System.Text;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class FileListRequest : MessageBase, IRequest
    {
        private Int32 startTime;
        private Int32 endTime;
        private UInt16 devFrom;
        private UInt16 invFrom;
        private UInt16 fileType;
        private UInt16 rsv;

        public Int32 StartTime { get => startTime; set => startTime = value; }
        public int EndTime { get => endTime; set => endTime = value; }
        public ushort DevFrom { get => devFrom; set => devFrom = value; }
        public ushort InvFrom { get => invFrom; set => invFrom = value; }
        public ushort FileType { get => fileType; set => fileType = value; }
        public ushort Rsv { get => rsv; set => rsv = value; }

        public FileListRequest()
        {
            this.Header.MsgType = (ushort)MessageType.WaveListReq;
            // Len counts the header plus 4+4+2+2+2+2 = 16 payload bytes, the same fields Write
            // emits after the header, so changing a field's type means changing this sum.
            this.Header.Len = (UInt16)(MessageHeader.HeaderSize + 4 + 4 + 2 + 2 + 2 + 2);
            StartTime = -1;
            EndTime = -1;
            DevFrom = 0;
            InvFrom = 0;
            FileType = 0;
            Rsv = 0;
        }
        public void Write(BinaryWriter writer)
        {
            this.Header.Write(writer);
            writer.Write(StartTime);
            writer.Write(EndTime);
            writer.Write(DevFrom);
            writer.Write(InvFrom);
            writer.Write(FileType);
            writer.Write(Rsv);
        }

        public byte[] GetBuffer()
        {
            // 16 bytes is two Int32 plus four UInt16 values. BitConverter follows the machine's
            // byte order, while BinaryWriter in Write always writes little-endian.
            byte[] retArray = new byte[16];
            int offset = 0;
            byte[] data;
            data = BitConverter.GetBytes(StartTime);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;
            data = BitConverter.GetBytes(EndTime);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;
            data = BitConverter.GetBytes(DevFrom);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;
            data = BitConverter.GetBytes(InvFrom);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;
            data = BitConverter.GetBytes(FileType);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;
            data = BitConverter.GetBytes(Rsv);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;
            return retArray;
        }
    }
}
