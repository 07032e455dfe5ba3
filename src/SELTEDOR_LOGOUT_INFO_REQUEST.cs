/*
 * Serializes a logout request as 8 bytes: the login number, then the confirm code, each written by
 * BitConverter in the host's byte order.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_LOGOUT_INFO_REQUEST:IGetBuffer
    {
        // 注册服务器返回的登录唯一编号
        int loginNumber;

        // 注册服务器返回的登录确认码   
        int loginConfirmCode; 

        public SELTEDOR_LOGOUT_INFO_REQUEST()
        {
        }

        public Int32 LoginNumber
        {
            get { return loginNumber; }
            set { loginNumber = value; }
        }

        public Int32 LoginConfirmCode
        {
            get { return loginConfirmCode; }
            set { loginConfirmCode = value; }
        }

        public byte[] GetBuffer()
        {
            // The size is fixed at two 4-byte ints; a new field needs a larger array here, or
            // BlockCopy throws once the offset runs past the end.
            Byte[] buffer = new Byte[8];
            int i = 0;

            // 注册服务器返回的登录唯一编号
            Byte[] bufferTemp = BitConverter.GetBytes(LoginNumber);
            Buffer.BlockCopy(bufferTemp, 0, buffer, i, bufferTemp.Length);
            i += bufferTemp.Length;

            // 注册服务器返回的登录确认码
            bufferTemp = BitConverter.GetBytes(LoginConfirmCode);
            Buffer.BlockCopy(bufferTemp, 0, buffer, i, bufferTemp.Length);
            i += bufferTemp.Length;

            return buffer; 
        }
    }
}
