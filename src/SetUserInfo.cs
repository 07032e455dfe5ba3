/*
 * Writes set-user-info and server-file-config requests to a BinaryWriter as a message header
 * followed by a body. SetUserInfo writes one Int32 state and then its user record.
 * SetUserInfoRequest writes the header, the user count, the record size, and then UserNum entries
 * from SetUsers. Assigning UserNum recomputes Header.Len from RecordSize, so RecordSize must
 * already be final when UserNum is set. GetServerFileConfRequest fixes its length at header size
 * plus the 4-byte file type.
 */
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class SetUserInfo : IRequest
    {
        private int state;

        public int State
        {
            get { return state; }
            set { state = value; }
        }
        private UserInfo user;

        public UserInfo User
        {
            get { return user; }
            set { user = value; }
        }

        #region IRequest 成员
        /// <summary>
        /// 写入c++结构体的内存流
        /// </summary>
        /// <param name="writer"></param>
        public void Write(BinaryWriter writer)
        {
            // The state takes 4 little-endian bytes, which matches the 4 added to UserInfo.Length
            // in RecordSize.
            writer.Write(State);
            User.Write(writer);
        }
        #endregion
    }
    public class SetUserInfoRequest : MessageBase, IRequest
    {
        private ushort userNum;
        private ushort recordSize;
        private List<SetUserInfo> setUsers;

        /// <summary>
        /// 记录大小
        /// </summary>
        public ushort RecordSize
        {
            get { return recordSize; }
            set { recordSize = value; }
        }
        /// <summary>
        /// 用户列表
        /// </summary>
        public List<SetUserInfo> SetUsers
        {
            get { return setUsers; }
            set { setUsers = value; }
        }

        /// <summary>
        /// 用户数量
        /// </summary>
        public ushort UserNum
        {
            get
            {
                return userNum;
            }
            set
            {
                userNum = value;
                // Len counts the header, 2 bytes for UserNum, 2 for RecordSize, and the records.
                // With RecordSize 100 and UserNum 3, Len is HeaderSize + 304. The product is
                // computed as int and then cast, so totals above 65535 wrap.
                Header.Len = (ushort)(MessageHeader.HeaderSize + 2 + 2 + userNum * RecordSize);
            }
        }

        public SetUserInfoRequest()
        {
            Header.MsgType = (ushort)MessageType.SetUserInfoReq;
            // Set here so that a later UserNum assignment computes Header.Len from it.
            RecordSize = (ushort)(4 + UserInfo.Length);

        }
        #region IRequest 成员
        /// <summary>
        /// 写入c++结构体的内存流
        /// </summary>
        /// <param name="writer"></param>
        public void Write(BinaryWriter writer)
        {
            Header.Write(writer);
            writer.Write(UserNum);
            writer.Write(RecordSize);
            
            // The count comes from UserNum, not SetUsers.Count, so SetUsers must hold at least
            // UserNum entries or indexing throws.
            for (int i = 0;i<UserNum;i++)
            {
                SetUsers[i].Write(writer);
            }
        }
        #endregion
    }
    public class GetServerFileConfRequest : MessageBase, IRequest
    {
        private int fileType;

        // '服务器文件的类型
        public int FileType
        {
            get { return fileType; }
            set { fileType = value; }
        }

        public GetServerFileConfRequest()
            : base()
        {
            // A new MessageHeader replaces the base one before it is stamped with Identifier, the
            // message type and the length.
            Header = new MessageHeader();
            Header.IdentifyCode = Identifier;
            Header.MsgType = (ushort)MessageType.GetServerFileConfReq;
            // The length counts only the header plus the 4-byte FileType that Write adds after it.
            Header.Len = (ushort)(MessageHeader.HeaderSize + 4);

        }

        #region IRequest 成员

        public void Write(BinaryWriter writer)
        {
            Header.Write(writer);
            writer.Write(FileType);
        }

        #endregion
    }
}
