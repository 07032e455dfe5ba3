/*
 * Builds the login message as a message header followed by the user name and the password, each in
 * a fixed 64-byte UTF-8 field.
 */
using System;
using System.Text;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class LoginRequest : MessageBase, IRequest
    {
        public LoginRequest()
        {
            // The declared length must equal what Write emits: the header plus the two 64-byte
            // fields.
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
            byte[] userNameField = new byte[64];
            byte[] userNameBytes = UTF8Encoding.UTF8.GetBytes(this.UserName);
            // Text longer than 64 bytes is cut at 64, possibly in the middle of a character.
            // Shorter text is followed by the zeros the new array already holds. A null name makes
            // GetBytes throw.
            System.Buffer.BlockCopy(userNameBytes, 0, userNameField, 0, Math.Min(userNameField.Length, userNameBytes.Length));
            writer.Write(userNameField, 0, 64);

            byte[] passwordField = new byte[64];
            byte[] passwordBytes = UTF8Encoding.UTF8.GetBytes(this.Password);
            System.Buffer.BlockCopy(passwordBytes, 0, passwordField, 0, Math.Min(passwordField.Length, passwordBytes.Length));
            writer.Write(passwordField, 0, 64);
        }
    }
}
