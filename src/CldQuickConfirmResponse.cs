/*
 * Decodes a quick-confirm reply. The MessageBase header is read first, then three payload blocks
 * in a fixed order. Every block is read from the same reader, so each one starts where the
 * previous one stopped.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class CldQuickConfirmResponse : MessageBase, IResponse
    {
        private InitialConnectMessage _HwMsgTestConnectionAck;
        public InitialConnectMessage HwMsgTestConnectionAck
        {
            get { return _HwMsgTestConnectionAck; }
            set { _HwMsgTestConnectionAck = value; }
        }

        private QUICKLYCONFIRM_INFO_ACK _QuicklyConfirmInfoAck;
        public QUICKLYCONFIRM_INFO_ACK QuicklyConfirmInfoAck
        {
            get { return _QuicklyConfirmInfoAck; }
            set { _QuicklyConfirmInfoAck = value; }
        }

        private CLIENTREQMSG_INFO _ClientReqMsgACK;
        public CLIENTREQMSG_INFO ClientReqMsgACK
        {
            get { return _ClientReqMsgACK; }
            set { _ClientReqMsgACK = value; }
        }

        /// <summary>
        /// Fresh sub-objects are created on every call, replacing any earlier values. The connect
        /// message uses ReadWithoutHeader because the shared header was already consumed above;
        /// reading a second header would shift every later field.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            this.Header.Read(reader);
            HwMsgTestConnectionAck = new InitialConnectMessage();
            QuicklyConfirmInfoAck = new QUICKLYCONFIRM_INFO_ACK();
            ClientReqMsgACK = new CLIENTREQMSG_INFO();
            this.HwMsgTestConnectionAck.ReadWithoutHeader(reader);
            this.QuicklyConfirmInfoAck.Read(reader);
            this.ClientReqMsgACK.Read(reader);
        }
    }

    public class QUICKLYCONFIRM_INFO_ACK
    {
        private Int32 _LoginState;
        public Int32 LoginState {
            get { return _LoginState; }
            set { _LoginState = value; }
        }

        /// <summary>
        /// Consumes exactly four bytes, the only field of this block.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            this.LoginState = reader.ReadInt32();
        }
    }
}
