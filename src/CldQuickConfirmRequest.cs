/*
 * Holds the binary shapes for a quick confirmation request. QUICKLYCONFIRM_INFO turns two Int32
 * values into an 8-byte block and reads them back. CLIENTREQMSG_INFO reads and writes a frame made
 * of a function code, a length and that many payload bytes. CldQuickConfirmRequest only groups
 * these with an InitialConnectMessage and has no methods of its own.
 */
using System;
using System.Text;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class QUICKLYCONFIRM_INFO
    {
        public static int ObjectSize = 8;
        //验证序号
        public Int32 LoginNumber;
        //验证码
        public Int32 LoginConfirmCode;

        public void Read(BinaryReader reader)
        {
            LoginNumber = reader.ReadInt32();
            LoginConfirmCode = reader.ReadInt32();
        }

        public Byte[] GetBuffer()
        {
            // GetBuffer writes with BitConverter in host byte order, while Read uses BinaryReader,
            // which is little-endian, so the two agree on little-endian hosts.
            Byte[] buf = new Byte[QUICKLYCONFIRM_INFO.ObjectSize];
            int offset = 0;
            byte[] tmpbuf = BitConverter.GetBytes(this.LoginNumber);
            System.Buffer.BlockCopy(tmpbuf, 0, buf, offset, tmpbuf.Length);
            offset += tmpbuf.Length;

            tmpbuf = BitConverter.GetBytes(this.LoginConfirmCode);
            System.Buffer.BlockCopy(tmpbuf, 0, buf, offset, tmpbuf.Length);
            offset += tmpbuf.Length;

            return buf;
        }
    }

    public class CLIENTREQMSG_INFO
    {
        public UInt16 FuncCode;
        public UInt16 DataLen;
        public byte[] Data;

        public void Write(BinaryWriter writer)
        {
            writer.Write(this.FuncCode);
            writer.Write(this.DataLen);
            // Data must hold at least DataLen bytes. A frame with DataLen 8 takes 12 bytes on the
            // wire.
            writer.Write(this.Data,0,this.DataLen);
        }

        public void Read(BinaryReader reader)
        {
            FuncCode = reader.ReadUInt16();
            DataLen = reader.ReadUInt16();
            Data = reader.ReadBytes(this.DataLen);
        }
    }

    public class CldQuickConfirmRequest
    {
        public InitialConnectMessage HwMsgTestConnection;

        public QUICKLYCONFIRM_INFO QuicklyConfirminfo;
        public CLIENTREQMSG_INFO ClientReqMsgInfo;
    }
}
