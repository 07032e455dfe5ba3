using System;
using System.Text;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class LoginRequest : MessageBase, IRequest
    {
        public LoginRequest()
        {
            this.Header.Len = (ushort)(MessageHeader.HeaderSize + 64 + 64);
            this.Header.MsgType = (ushort)MessageType.Login;
        }

        string userName;
        string password;

        public string UserName
        {
            set { userName = value; }
            get { return userName; }
        }

        public string Password
        {
            set { password = value; }
            get { return password; }
        }

        public void Write(BinaryWriter writer)
        {
            this.Header.Write(writer);
            byte[] str1 = new byte[64];
            byte[] str1Temp = UTF8Encoding.UTF8.GetBytes(this.UserName);
            System.Buffer.BlockCopy(str1Temp, 0, str1, 0, Math.Min(str1.Length, str1Temp.Length));
            writer.Write(str1, 0, 64);

            byte[] str2 = new byte[64];
            byte[] str2Temp = UTF8Encoding.UTF8.GetBytes(this.Password);
            System.Buffer.BlockCopy(str2Temp, 0, str2, 0, Math.Min(str2.Length, str2Temp.Length));
            writer.Write(str2, 0, 64);
        }
    }
}
