/*
 * Serializes the adapter configuration request: the header, the version, the maximum and actual
 * converter counts, a 32-byte field name, then ConvNum adapter records. The header length is
 * recomputed only when ConvNum is set, so ConvNum must be assigned for Header.Len to match what
 * Write emits.
 */
using Zaltetec.Monitoring.Utility;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class SetAdapterCfgRequest : MessageBase, IRequest
    {
        private const int MaxNameLen = 32;

        /// <summary>
        /// 从1开始，如果此命令执行后更改了数据库状态，就需要同时更新版本号。打补丁时也需要更新版本号。
        /// </summary>
        public uint VerSion { get; set; }

        public short MaxConvNum { get; set; }

        short convNum;
        public short ConvNum
        {
            get { return convNum; }
            set
            {
                convNum = value;
                // The length is the header + 4 for VerSion + 2 + 2 for the two counts + one
                // AdapterCfg.Length per adapter + 32 name bytes. With ConvNum 0 that is HeaderSize
                // + 40. The ushort cast keeps only the low 16 bits of the sum.
                Header.Len = (ushort)(MessageHeader.HeaderSize + 4 + 2 + 2 + convNum * AdapterCfg.Length + MaxNameLen);
            }
        }

        public string FieldName { get; set; }

        public List<AdapterCfg> Adapters { get; set; }

        public SetAdapterCfgRequest()
        {
            Header.MsgType = (ushort)MessageType.SetAdaptorConfigReq;
        }

        public void Write(BinaryWriter writer)
        {
            Header.Write(writer);

            writer.Write(VerSion);
            writer.Write(MaxConvNum);
            writer.Write(ConvNum);

            // The name is encoded with Encoding.Default, then cut or zero-padded to exactly 32
            // bytes so the record keeps its fixed width. A null FieldName makes GetBytes throw
            // ArgumentNullException.
            byte[] data = new byte[MaxNameLen];
            byte[] bName = Encoding.Default.GetBytes(FieldName);
            Buffer.BlockCopy(bName, 0, data, 0, Math.Min(data.Length, bName.Length));
            writer.Write(data, 0, MaxNameLen);

            // Adapters must hold at least ConvNum entries, and only the first ConvNum are written.
            for (int idx = 0; idx < ConvNum; idx++)
            {
                Adapters[idx].Write(writer);
            }
        }
    }
}
