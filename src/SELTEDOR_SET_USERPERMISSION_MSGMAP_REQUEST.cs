/*
 * Builds a message of a count followed by permission records, each a bit position and a function
 * code written as two 2-byte values, after a header whose type is set in the constructor and whose
 * length is set in Write.
 */
using System;
using System.IO;
using System.Collections.Generic;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_SET_USERPERMISSION_MSGMAP_REQUEST : MessageBase, IRequest
    {
        public SELTEDOR_SET_USERPERMISSION_MSGMAP_REQUEST()
        {
            this.Header.MsgType = (ushort)MessageType.CldSetUserPmsMsgmap;

        }
        public int PermissionNum { get; set; }
        public List<USERPERMISSION_INFO> UserPermissionInfo { get; set; }

        public void Write(BinaryWriter writer)
        {
            // The count plus 4 bytes a record.
            this.Header.Len = (ushort)(MessageHeader.HeaderSize + 4 + 4 * PermissionNum);
            this.Header.Write(writer);
            writer.Write(PermissionNum);
            foreach (USERPERMISSION_INFO record in UserPermissionInfo)
            {
                record.Write(writer);
            }
        }




    }

    public class USERPERMISSION_INFO
    {
        /// <summary>
        /// 比特位置
        /// </summary>
        public Int16 BITLocation { get; set; }
        /// <summary>
        /// 值
        /// </summary>
        public UInt16 FuncCode {get;set;}
        public void Write(BinaryWriter writer)
        {
            writer.Write(this.BITLocation);
            writer.Write(this.FuncCode);
        }
    }
}
