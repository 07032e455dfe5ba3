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
        /// Only this count decides how many groups are serialized, not the size of the list.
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

        /// <summary>
        /// Layout: confirm block, then a 4-byte group count, then each group's bytes. Group sizes
        /// vary with UserNum, so they are built first to size the buffer.
        /// </summary>
        public byte[] GetBuffer()
        {
            List<byte[]> lst = new List<byte[]>();
            int nLen = 0;
            // HwCloudSetUserGroup must be non-null and hold at least UserGrpNum entries.
            // stQuicklyConfirmInfo is not created in the constructor, so it must also be set.
            for (int i = 0; i < this.UserGrpNum; i++)
            {
                byte[] tmpBytes = HwCloudSetUserGroup[i].GetBuffer();
                lst.Add(tmpBytes);
                nLen += tmpBytes.Length;
            }
            byte[] tmpBuff = new byte[4 + nLen + QUICKLYCONFIRM_INFO.ObjectSize];
            int nOffset = 0;
            byte[] tmpBuff2 = stQuicklyConfirmInfo.GetBuffer();
            System.Buffer.BlockCopy(tmpBuff2, 0, tmpBuff, nOffset, tmpBuff2.Length);
            nOffset += tmpBuff2.Length;
            byte[] tmpBuff3 = System.BitConverter.GetBytes(UserGrpNum);
            System.Buffer.BlockCopy(tmpBuff3, 0, tmpBuff, nOffset, tmpBuff3.Length);
            nOffset += tmpBuff3.Length;
            foreach (byte[] b in lst)
            {
                System.Buffer.BlockCopy(b, 0, tmpBuff, nOffset, b.Length);
                nOffset += b.Length;
            }
            return tmpBuff;
        }
    }
    /// <summary>
    /// One user entry: SetState and UserID as two 4-byte ints, 8 bytes in total in both Write and
    /// GetBuffer.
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
            byte[] tmpBuff = new byte[8];
            int nOffset = 0;
            byte[] tmpBuff2 = System.BitConverter.GetBytes(SetState);
            System.Buffer.BlockCopy(tmpBuff2, 0, tmpBuff, nOffset, tmpBuff2.Length);
            nOffset += tmpBuff2.Length;
            byte[] tmpBuff3 = System.BitConverter.GetBytes(UserID);
            System.Buffer.BlockCopy(tmpBuff3, 0, tmpBuff, nOffset, tmpBuff3.Length);
            nOffset += tmpBuff3.Length;
            return tmpBuff;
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
        /// <summary>
        /// Writes the whole SetUserInfo list, while GetBuffer writes UserNum entries. Keep UserNum
        /// equal to the list count so the two forms agree.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            writer.Write(this.State);
            writer.Write(this.GroupID);


            // The name field is fixed at 64 bytes. Longer UTF-8 names are cut at 64 bytes, which
            // can split a multi-byte character; shorter ones are zero-padded.
            Byte[] tmpBytes = new Byte[64];
            Byte[] tmpBytes2 = System.Text.Encoding.UTF8.GetBytes(this.GroupName);
            System.Buffer.BlockCopy(tmpBytes2, 0, tmpBytes, 0, System.Math.Min(tmpBytes.Length, tmpBytes2.Length));
            writer.Write(tmpBytes, 0, 64);

            writer.Write(this.UserNum);
            foreach (SET_USERINFO s in SetUserInfo)
            {
                s.Write(writer);
            }
        }
        public byte[] GetBuffer()
        {
            // 76 = 4 (State) + 4 (GroupID) + 64 (name) + 4 (UserNum), plus 8 bytes per user. For
            // example, 2 users gives 76 + 16 = 92 bytes.
            byte[] tmpBuff = new byte[76 + 8 * UserNum];
            int nOffset = 0;
            byte[] tmpBuff2 = System.BitConverter.GetBytes(State);
            System.Buffer.BlockCopy(tmpBuff2, 0, tmpBuff, nOffset, tmpBuff2.Length);
            nOffset += tmpBuff2.Length;

            byte[] tmpBuff3 = System.BitConverter.GetBytes(GroupID);
            System.Buffer.BlockCopy(tmpBuff3, 0, tmpBuff, nOffset, tmpBuff3.Length);
            nOffset += tmpBuff3.Length;

            // GroupName must not be null, since UTF8.GetBytes throws on null.
            byte[] tmpBuff4 = System.Text.Encoding.UTF8.GetBytes(GroupName);
            int nNameLen = System.Math.Min(tmpBuff4.Length, 64);
            System.Buffer.BlockCopy(tmpBuff4, 0, tmpBuff, nOffset, nNameLen);
            nOffset += nNameLen;
            // The new array is all zeros, so this copy pads the rest of the 64-byte name field
            // with zeros.
            if (nNameLen < 64)
            {
                tmpBuff4 = new byte[64 - nNameLen];
                System.Buffer.BlockCopy(tmpBuff4, 0, tmpBuff, nOffset, tmpBuff4.Length);
                nOffset += tmpBuff4.Length;
            }
            byte[] tmpBuff5 = System.BitConverter.GetBytes(UserNum);
            System.Buffer.BlockCopy(tmpBuff5, 0, tmpBuff, nOffset, tmpBuff5.Length);
            nOffset += tmpBuff5.Length;

            // SetUserInfo must hold at least UserNum entries. A negative UserNum makes the buffer
            // allocation above throw.
            for (int i = 0; i < UserNum; i++)
            {
                byte[] tmpBuff6 = SetUserInfo[i].GetBuffer();
                System.Buffer.BlockCopy(tmpBuff6, 0, tmpBuff, nOffset, tmpBuff6.Length);
                nOffset += tmpBuff6.Length;
            }
            return tmpBuff;
        }
    }
}
