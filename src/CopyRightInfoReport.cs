/*
 * Parses a licence-status reply. After the inherited header it reads a fixed 16-byte body in
 * order: two Int32 values, then RSVNUM reserved Int32 values.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class CopyRightInfoReport : MessageBase, IResponse
    {
        /// <summary>
        /// Count of reserved Int32 slots after Status; with 2 the body is 4 + 4 + 2 × 4 = 16 bytes.
        /// </summary>
        public const int RSVNUM = 2;
        /// <summary>
        /// 试用有效期
        /// </summary>
        private Int32 m_Lefttime;  
        /// <summary>
        /// 授权状态 
        /// </summary>
        private Int32 m_Status;
        /// <summary>
        /// 保留，测试密钥使用
        /// </summary>
        private Int32[] m_Rsv;
        public Int32 Lefttime
        {
            get { return this.m_Lefttime; }
            set { this.m_Lefttime = value; }
        }

        public Int32 Status
        {
            get { return this.m_Status; }
            set { this.m_Status = value; }
        }

        public Int32[] Rsv
        {
            get { return this.m_Rsv; }
            set { this.m_Rsv = value; }
        }

        public void Read(BinaryReader reader)
        {
            // The header comes before the body, so the reader must sit at the first header byte
            // when Read is called.
            Header.Read(reader);
            Lefttime = reader.ReadInt32();
            Status = reader.ReadInt32();
            // A new array is allocated on every Read, so an array handed out before a later Read
            // keeps its old values.
            Rsv = new Int32[RSVNUM];
            for(int i=0;i<Rsv.Length;i++)
            {
                Rsv[i] = reader.ReadInt32();
            }
        }
    }
}
