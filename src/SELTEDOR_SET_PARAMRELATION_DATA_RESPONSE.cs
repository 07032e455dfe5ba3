/*
 * Decodes a parameter-relation reply: the inherited message header first, then one 4-byte reserved
 * integer, in that stream order.
 */
using System;
using Zaltetec.Monitoring.Utility;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    // 设置参数关联数据的接收方应答
    public class SELTEDOR_SET_PARAMRELATION_DATA_RESPONSE : MessageBase, IResponse
    {
        private Int32 Rsvd;
        public Int32 Rsv
        {
            get { return Rsvd; }
            set { Rsvd = value; }
        }

        public void Read(BinaryReader reader)
        {
            this.Header.Read(reader);
            this.Rsv = reader.ReadInt32();
        }
    };
}
