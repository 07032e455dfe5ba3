/*
 * Holds a user record in a fixed 132-byte layout, plus a reply listing such records.
 * UserInfo.Write and UserInfo.Read mirror each other: 64 bytes of UTF-8 name, 64 bytes of UTF-8
 * password, then four single bytes. GetUserInfoResponse reads the message header and a count, then
 * calls UserInfo.Read once per user on the same reader.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 登录服务器获得用户信息
    /// </summary>
    public class UserInfo : IRequest, IResponse
    {
        /// <summary>
        /// Matches the bytes Write emits and Read consumes: 64 + 64 + 4.
        /// </summary>
        public static int Length = 132;

        private String _userName;
        public String UserName
        {
            get { return _userName; }
            set { _userName = value; }
        }

        private String _password;
        public String Password
        {
            get { return _password; }
            set { _password = value; }
        }

        private Byte _userLevel;    //0：无权限，1：观察员 ，2： 一级用户，3：二级用户,4：最高级用户
        public Byte UserLevel
        {
            get { return _userLevel; }
            set { _userLevel = value; }
        }

        private byte _isLoged; //-1：用户不存在  0：密码错误  1：正确
        public byte IsLoged
        {
            get { return _isLoged; }
            set { _isLoged = value; }
        }

        private Byte _reserve1;

        public Byte Reserve1
        {
            get { return _reserve1; }
            set { _reserve1 = value; }
        }

        private Byte _reserve2;

        public Byte Reserve2
        {
            get { return _reserve2; }
            set { _reserve2 = value; }
        }

        /// <summary>
        /// UserName and Password must be non-null, since Encoding.UTF8.GetBytes throws on null.
        /// Each is truncated to 64 bytes and padded with zeros. Truncation counts bytes, so a
        /// multibyte character at the edge can be cut, and a 64-byte value leaves no terminating
        /// zero.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            Byte[] tmp = new Byte[64];
            Byte[] data = Encoding.UTF8.GetBytes(UserName);
            Buffer.BlockCopy(data, 0, tmp, 0, Math.Min(tmp.Length, data.Length));
            writer.Write(tmp,0,64);

            tmp = new Byte[64];
            data = Encoding.UTF8.GetBytes(Password);
            Buffer.BlockCopy(data, 0, tmp, 0, Math.Min(tmp.Length, data.Length));
            writer.Write(tmp,0,64);

            writer.Write(UserLevel);
            writer.Write(IsLoged);
            writer.Write(Reserve1);
            writer.Write(Reserve2);
        }

        public void Read(BinaryReader reader)
        {
            // Every NUL character is removed, not only the trailing padding, so "ab" followed by
            // 62 zero bytes reads back as "ab".
            Byte[] userName = reader.ReadBytes(64);
            String s = Encoding.UTF8.GetString(userName);
            UserName = s.Replace("\0", "");
            Byte[] password = reader.ReadBytes(64);
            s = Encoding.UTF8.GetString(password);
            Password = s.Replace("\0", "");
            UserLevel = reader.ReadByte();
            IsLoged = reader.ReadByte();
            Reserve1 = reader.ReadByte();
            Reserve2 = reader.ReadByte();
        }
    }

    public class GetUserInfoResponse : MessageBase, IResponse
    {
        private UInt16 _userNum;
        public UInt16 UserNum
        {
            get { return _userNum; }
            set { _userNum = value; }
        }

        private UInt16 _recordSize;
        public UInt16 RecordSize
        {
            get { return _recordSize; }
            set { _recordSize = value; }
        }

        private List<UserInfo> _users;
        public List<UserInfo> Users
        {
            get { return _users; }
            set { _users = value; }
        }

        /// <summary>
        /// UserNum alone sets how many 132-byte records are read. RecordSize is stored but not used
        /// to step between records, and a count of 0 yields an empty list.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            this.Header.Read(reader);
            this.UserNum = reader.ReadUInt16();
            this.RecordSize = reader.ReadUInt16();
            this.Users = new List<UserInfo>();
            for (int i = 0; i < UserNum; i++)
            {
                UserInfo item = new UserInfo();
                item.Read(reader);
                this.Users.Add(item);
            }
        }
    }
}
