/*
 * Reads an adapter config reply: the message header through Header.Read, then one Int32 into Rsv.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class SetAdapterCfgResponse : MessageBase, IResponse
    {
        private Int32 _rsv;
        public Int32 Rsv
        {
            get { return _rsv; }
            set { _rsv = value; }
        }

        public void Read(BinaryReader reader)
        {
            this.Header.Read(reader);
            this.Rsv = reader.ReadInt32();
        }
    }
}
