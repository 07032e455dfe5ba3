/*
 * Decodes server notices from a BinaryReader and builds the matching acknowledgement bytes.
 * SELTEDOR_NOTICE_MSG reads a bare pair of states, while ST_SELTEDOR_NEW_NOTICE_MSG reads its
 * fixed part and then calls one of ST_NOTICE_REASION_DATA's Read methods, chosen from the notice
 * type, reason and message type. ST_NOTICE_REASION_DATA keeps what it read (length, version state,
 * maintenance or user info), and its Get...Buffer methods write the length and version or
 * maintenance fields back out. ST_SELTEDOR_NEW_NOTICE_ACK puts a confirm-info block in front of
 * one of those payloads, so its stNoticeData has to be filled in before the buffer is built.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// Two consecutive 32-bit states with no header.
    /// </summary>
    public class SELTEDOR_NOTICE_MSG : IResponse
    {
        private int noticeState;
        private int versionState;

        public Int32 lNoticeState { get => noticeState; set => noticeState = value; }
        public Int32 lVersionState { get => versionState; set => versionState = value; }

        public void Read(BinaryReader reader)
        {
            lNoticeState = reader.ReadInt32();
            lVersionState = reader.ReadInt32();
        }
    }

    /// <summary>
    /// Payload whose shape depends on the notice; only one of the Read methods applies per message,
    /// each starting with a 32-bit length.
    /// </summary>
    public class ST_NOTICE_REASION_DATA
    {
        private int dataLen;
        private int versionState;
        private ST_MAINTENANCE_UPDATE_INFO maintainState;
        private SELTEDOR_GET_USER_INFO_RESPONSE registerState;

        public int lDataLen { get => dataLen; set => dataLen = value; }
        public int VersionState { get => versionState; set => versionState = value; }
        public ST_MAINTENANCE_UPDATE_INFO MaintainState { get => maintainState; set => maintainState = value; }
        public SELTEDOR_GET_USER_INFO_RESPONSE RegisterState { get => registerState; set => registerState = value; }

        public void ReadMaintain(BinaryReader reader)
        {
            lDataLen = reader.ReadInt32();
            // An existing MaintainState is reused rather than replaced, so a caller may preset it;
            // ReadRegister, by contrast, always creates a new RegisterState.
            if (MaintainState == null)
            {
                MaintainState = new ST_MAINTENANCE_UPDATE_INFO();
            }
            MaintainState.Read(reader);
        }
        public void ReadVersion(BinaryReader reader)
        {
            // lDataLen is stored but not used to bound the read: exactly 4 more bytes are consumed
            // for the version, whatever length was sent.
            lDataLen = reader.ReadInt32();
            VersionState = reader.ReadInt32();
        }
        public void ReadRegister(BinaryReader reader)
        {
            lDataLen = reader.ReadInt32();
            RegisterState = new SELTEDOR_GET_USER_INFO_RESPONSE();
            RegisterState.Read(reader);
        }

        public byte[] GetNoticeBuffer()
        {
            // 8 bytes: length plus version state.
            byte[] retArray = new byte[8];
            int offset = 0;
            byte[] data;

            // BitConverter uses the host's byte order, so on little-endian hosts these bytes match
            // what BinaryReader reads in ReadVersion.
            data = BitConverter.GetBytes(lDataLen);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;

            data = System.BitConverter.GetBytes(VersionState);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;

            return retArray;
        }

        public byte[] GetMaintainBuffer()
        {
            // 12 bytes: 4 for the length plus the 8 written by
            // ST_MAINTENANCE_UPDATE_INFO.GetBuffer.
            byte[] retArray = new byte[12];
            int offset = 0;
            byte[] data;

            data = BitConverter.GetBytes(lDataLen);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;

            // MaintainState has to be set, either by ReadMaintain or by the caller.
            data = MaintainState.GetBuffer();
            // retArray is fixed at 12 bytes, so BlockCopy throws if GetBuffer returns more than 8
            // bytes, and a shorter result leaves the tail zero.
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;

            return retArray;
        }
    }

    /// <summary>
    /// Reads an 8-byte fixed part, then chooses the payload reader from the notice and message
    /// types.
    /// </summary>
    public class ST_SELTEDOR_NEW_NOTICE_MSG : IResponse
    {
        private Int16 noticeType;
        private Int16 msgType;
        private Int32 noticeReason;
        private ST_NOTICE_REASION_DATA noticeData;
        
        public short nNoticeType { get => noticeType; set => noticeType = value; }
        public short nMsgType { get => msgType; set => msgType = value; }
        public int lNoticeReason { get => noticeReason; set => noticeReason = value; }
        public ST_NOTICE_REASION_DATA stNoticeData { get => noticeData; set => noticeData = value; }

        public void Read(BinaryReader reader)
        {
            nNoticeType = reader.ReadInt16();
            nMsgType = reader.ReadInt16();
            lNoticeReason = reader.ReadInt32();
            // A new payload object on each Read, so nothing from an earlier notice carries over;
            // when no branch matches, lDataLen and VersionState stay 0 and MaintainState and
            // RegisterState stay null.
            stNoticeData = new ST_NOTICE_REASION_DATA();
            // Type 2 with reason 1 carries a version payload; any other reason under type 2
            // carries a maintenance payload.
            if (nNoticeType == 2)
            {
                // For example, type 2 with reason 1 consumes 4 + 4 = 8 more bytes, while type 2
                // with reason 5 consumes the length and then the maintenance block. The two ifs
                // are tested separately, but one message cannot be type 2 and type 0, so at most
                // one payload is read.
                if (lNoticeReason == 1)
                {
                    stNoticeData.ReadVersion(reader);
                }
                else
                {
                    stNoticeData.ReadMaintain(reader);
                }
            }
            // Type 0 with message 70 carries user info; other combinations leave stNoticeData with
            // no payload read.
            if(nNoticeType == 0 && nMsgType == 70)
            {
                stNoticeData.ReadRegister(reader);
            }
        }
    }

    public class ST_SELTEDOR_NEW_NOTICE_ACK : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO quicklyConfirmInfo;
        private ST_NOTICE_REASION_DATA noticeData;
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get => quicklyConfirmInfo; set => quicklyConfirmInfo = value; }
        public ST_NOTICE_REASION_DATA stNoticeData { get => noticeData; set => noticeData = value; }

        public ST_SELTEDOR_NEW_NOTICE_ACK()
        {
            // Both parts exist from the start, so the buffer methods never meet a null
            // stQuicklyConfirmInfo or stNoticeData; MaintainState inside stNoticeData is still
            // null until it is read or assigned.
            stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
            stNoticeData = new ST_NOTICE_REASION_DATA();
        }
        public byte[] GetBuffer()
        {
            // The reply bytes are built by GetNoticeBuffer or GetMaintainBuffer instead, which
            // must match the payload kind that was read.
            return null;
        }

        /// <summary>
        /// The confirm-info block followed by the 8-byte notice payload.
        /// </summary>
        public byte[] GetNoticeBuffer()
        {
            List<byte[]> list = new List<byte[]>();
            list.Add(stQuicklyConfirmInfo.GetBuffer());
            list.Add(stNoticeData.GetNoticeBuffer());

            // The size comes from the two parts, so the confirm block's length need not be known
            // here; an N-byte block gives N + 8 bytes.
            byte[] retArray = new byte[list[0].Length + list[1].Length];
            int offset = 0;
            byte[] data;
            data = list[0];
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;
            data = list[1];
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;
            return retArray;
        }

        /// <summary>
        /// The confirm-info block followed by the 12-byte maintenance payload.
        /// </summary>
        public byte[] GetMaintainBuffer()
        {
            List<byte[]> list = new List<byte[]>();
            list.Add(stQuicklyConfirmInfo.GetBuffer());
            list.Add(stNoticeData.GetMaintainBuffer());

            // Same layout as GetNoticeBuffer but with the maintenance payload: an N-byte confirm
            // block gives N + 12 bytes.
            byte[] retArray = new byte[list[0].Length + list[1].Length];
            int offset = 0;
            byte[] data;
            data = list[0];
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;
            data = list[1];
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;
            return retArray;
        }
    }
}
