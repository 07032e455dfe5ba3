/*
 * Serializes a request that sets one or more user groups. GetBuffer lays out the quick-confirm
 * block, a 4-byte group count and then each group in turn. A group holds its state, its ID, a
 * 64-byte zero-padded UTF-8 name, a user count and 8 bytes per user (state, then user ID). The
 * counts written come from UserGrpNum and UserNum, which the caller sets alongside the lists.
 * Groups and users also have Write methods for a BinaryWriter; the outer request has only
 * GetBuffer.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
	/// <summary>
	/// 设置用户分组信息请求: 表示设置一个或多个分组信息，与前端交换数据中的		ST_SELTEDOR_HVC_GET_USERGRP_ROLE_RESULTS类似。
	/// </summary>
    public class SELTEDOR_SET_USERGROUP_REQUEST : IGetBuffer
    {
        /// <summary>
        /// 快速确认字段
        /// </summary>
        QUICKLYCONFIRM_INFO stQuicklyConfirmInfo_;
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return stQuicklyConfirmInfo_; }
            set { stQuicklyConfirmInfo_ = value; }
        }
        /// <summary>
        /// 对用户组进行增加、删除等操作数：假设不超过10个
        /// </summary>
        int nUserGrpNum;
        /// <summary>
        /// GetBuffer reads this many entries from HwCloudSetUserGroup and also writes it as the
        /// count. The list must hold at least that many non-null items. A value of 0 or less gives
        /// only the confirm block and the count.
        /// </summary>
        public int UserGrpNum
        {
            get { return nUserGrpNum; }
            set { nUserGrpNum = value; }
        }
        /// <summary>
        /// USERGROUP请求数组
        /// </summary>
        /// <remarks>
        /// 使用前应构造实例对象的数组并add到List中
		/// </remarks>
        List<HWCLOUD_SET_USERGROUP_INFO> stHwCloudSetUserGroup_;
        public List<HWCLOUD_SET_USERGROUP_INFO> HwCloudSetUserGroup
        {
            get { return stHwCloudSetUserGroup_; }
            set { stHwCloudSetUserGroup_ = value; }
        }

        public SELTEDOR_SET_USERGROUP_REQUEST()
        {
        }

        public byte[] GetBuffer()
        {
            // Groups differ in size, so each is serialized first to learn the total length, then
            // all are copied into one buffer. For example, two groups with 1 and 3 users give 84 +
            // 100 = 184 bytes, for 4 + 184 + QUICKLYCONFIRM_INFO.ObjectSize in all.
            List<byte[]> groupBuffers = new List<byte[]>();
            int nLen = 0;
            for (int i = 0; i < this.UserGrpNum; i++)
            {
                byte[] tmpBytes = HwCloudSetUserGroup[i].GetBuffer();
                groupBuffers.Add(tmpBytes);
                nLen += tmpBytes.Length;
            }
            byte[] buffer = new byte[4 + nLen + QUICKLYCONFIRM_INFO.ObjectSize];
            int nOffset = 0;
            byte[] confirmBytes = stQuicklyConfirmInfo.GetBuffer();
            System.Buffer.BlockCopy(confirmBytes, 0, buffer, nOffset, confirmBytes.Length);
            nOffset += confirmBytes.Length;
            byte[] countBytes = System.BitConverter.GetBytes(UserGrpNum);
            System.Buffer.BlockCopy(countBytes, 0, buffer, nOffset, countBytes.Length);
            nOffset += countBytes.Length;
            foreach (byte[] b in groupBuffers)
            {
                System.Buffer.BlockCopy(b, 0, buffer, nOffset, b.Length);
                nOffset += b.Length;
            }
            return buffer;
        }
    }
    /// <summary>
    /// One user entry: SetState, then UserID, 8 bytes. Write uses BinaryWriter, which is always
    /// little-endian, while GetBuffer uses BitConverter in the host's byte order. On a
    /// little-endian host both give the same bytes.
    /// </summary>
    public class SET_USERINFO
    {
        int nSetState;
        public int SetState
        {
            get { return nSetState; }
            set { nSetState = value; }
        }
        int nUserID;
        public int UserID
        {
            get { return nUserID; }
            set { nUserID = value; }
        }
        public void Write(BinaryWriter writer)
        {
            writer.Write(this.SetState);
            writer.Write(this.UserID);
        }
        public byte[] GetBuffer()
        {
            byte[] buffer = new byte[8];
            int nOffset = 0;
            byte[] stateBytes = System.BitConverter.GetBytes(SetState);
            System.Buffer.BlockCopy(stateBytes, 0, buffer, nOffset, stateBytes.Length);
            nOffset += stateBytes.Length;
            byte[] userIdBytes = System.BitConverter.GetBytes(UserID);
            System.Buffer.BlockCopy(userIdBytes, 0, buffer, nOffset, userIdBytes.Length);
            nOffset += userIdBytes.Length;
            return buffer;
        }
    }
    public class HWCLOUD_SET_USERGROUP_INFO
    {
        int nState;
        public int State
        {
            get { return nState; }
            set { nState = value; }
        }
        int nGroupID;
        public int GroupID
        {
            get { return nGroupID; }
            set { nGroupID = value; }
        }
        string szGroupName;
        public string GroupName
        {
            get { return szGroupName; }
            set { szGroupName = value; }
        }
        int nUserNum;
        public int UserNum
        {
            get { return nUserNum; }
            set { nUserNum = value; }
        }

        List<SET_USERINFO> SetUserInfo_;
        public List<SET_USERINFO> SetUserInfo
        {
            get { return SetUserInfo_; }
            set { SetUserInfo_ = value; }
        }
        public void Write(BinaryWriter writer)
        {
            writer.Write(this.State);
            writer.Write(this.GroupID);


            Byte[] nameField = new Byte[64];
            // GroupName must be non-null, since Encoding.GetBytes throws on null. Its bytes fill
            // the zeroed 64-byte field from the start, and anything past 64 bytes is dropped.
            Byte[] nameBytes = System.Text.Encoding.UTF8.GetBytes(this.GroupName);
            System.Buffer.BlockCopy(nameBytes, 0, nameField, 0, System.Math.Min(nameField.Length, nameBytes.Length));
            writer.Write(nameField, 0, 64);

            writer.Write(this.UserNum);
            // Write sends UserNum as the count but then one entry per SetUserInfo item, whereas
            // GetBuffer sends exactly UserNum entries. The two outputs match only when UserNum
            // equals SetUserInfo.Count.
            foreach (SET_USERINFO s in SetUserInfo)
            {
                s.Write(writer);
            }
        }
        public byte[] GetBuffer()
        {
            // 76 is 4 (State) + 4 (GroupID) + 64 (name) + 4 (UserNum). Each user adds 8, so
            // UserNum 3 gives 100 bytes.
            byte[] buffer = new byte[76 + 8 * UserNum];
            int nOffset = 0;
            byte[] stateBytes = System.BitConverter.GetBytes(State);
            System.Buffer.BlockCopy(stateBytes, 0, buffer, nOffset, stateBytes.Length);
            nOffset += stateBytes.Length;

            byte[] groupIdBytes = System.BitConverter.GetBytes(GroupID);
            System.Buffer.BlockCopy(groupIdBytes, 0, buffer, nOffset, groupIdBytes.Length);
            nOffset += groupIdBytes.Length;

            byte[] nameBytes = System.Text.Encoding.UTF8.GetBytes(GroupName);
            int nNameLen = System.Math.Min(nameBytes.Length, 64);
            System.Buffer.BlockCopy(nameBytes, 0, buffer, nOffset, nNameLen);
            nOffset += nNameLen;
            // The padding moves nOffset to 72 so that UserNum always starts after the full name
            // field. For example, a 10-byte name gets 54 zero bytes.
            if (nNameLen < 64)
            {
                byte[] padding = new byte[64 - nNameLen];
                System.Buffer.BlockCopy(padding, 0, buffer, nOffset, padding.Length);
                nOffset += padding.Length;
            }
            byte[] userNumBytes = System.BitConverter.GetBytes(UserNum);
            System.Buffer.BlockCopy(userNumBytes, 0, buffer, nOffset, userNumBytes.Length);
            nOffset += userNumBytes.Length;

            for (int i = 0; i < UserNum; i++)
            {
                byte[] userBytes = SetUserInfo[i].GetBuffer();
                System.Buffer.BlockCopy(userBytes, 0, buffer, nOffset, userBytes.Length);
                nOffset += userBytes.Length;
            }
            return buffer;
        }
    }
}
