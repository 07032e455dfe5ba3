/*
 * Builds a client login message. The constructor sets the message type to the login type and sizes
 * the fixed arrays. Write serializes the body first so that the header length can be filled in
 * before the header is written. The body is a fixed layout: one-byte client type and privilege, 2
 * reserved bytes, a 32-byte UTF-8 registration ID, the 32-byte password, a 12-byte UTF-8 phone
 * number, a 16-byte UTF-8 MAC string, and the role block from ST_ROLE_INFO.
 */
using System;
using System.IO;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_LOGIN_USER_INFO_REQUEST : MessageBase, IGetBuffer, IRequest
    {
        /// <summary>
        ///客户端类型:
        ///<para>10：php客户端</para>
        ///<para>11：Android_phone端</para>
        ///<para>12：pad端</para>
        ///<para>13：电脑web端</para>
        ///<para>0          :为pc上的旧客户端</para>
        ///<para>1          :为手机端</para>
        ///<para>默认值3：标准客户端</para>
        /// </summary>
        public byte cClientType { get; set; }
        /// <summary>
        /// 用户权限:
        /// <para>bit7：多组策略和单组策略标识（区分手机和手持端）为1时，单组策略；为0时，多组策略</para>
        /// <para>bit0：1供应商  0非供应商（手机端和手提端，登录权限预留）</para>
        /// </summary>
        public byte cPrivilege { get; set; }
        /// <summary>
        /// 预留
        /// </summary>
        public byte[] acRsv { get; set; }
        /// <summary>
        /// 手机端登录ID
        /// </summary>
        public string PhoneRegisterID { get; set; }
        /// <summary>
        /// 输入账户密码进行E3DES加密的密码字段，客户端如果为便携式采集软件此处为0
        /// </summary>
        public byte[] Password { get; set; }
        /// <summary>
        /// 手机端登录ID绑定的手机号,为11位数字字符串
        ///<para>格式为：手机号码＋3位\0</para>
        ///<para>若非字母或数字组合，则返回错误码4；若为空则按照登录ID登录，不绑定手机号</para>
        /// </summary>
        public string CellPhoneNumber { get; set; }
        /// <summary>
        /// 用户登录对应的Mac地址
        /// </summary>
        public string MacAddr { get; set; }
        /// <summary>
        /// 角色信息
        /// </summary>
        public ST_ROLE_INFO stRoleInfo { get; set; }


        /// <summary>
        /// Password and acRsv are allocated at exactly their slot widths of 32 and 2 bytes; the
        /// strings start empty, so they serialize as all zeros.
        /// </summary>
        public SELTEDOR_LOGIN_USER_INFO_REQUEST()
        {
            cClientType = 0;
            acRsv = new byte[2];
            Password = new byte[32];
            PhoneRegisterID = "";
            CellPhoneNumber = "";
            MacAddr = "";
            stRoleInfo = new ST_ROLE_INFO();
            // The type is set at construction, so every instance is tagged as a login message
            // before Write runs.
            Header.MsgType = (ushort)MessageType.CldLogin;
        }

        public void Write(BinaryWriter writer)
        {
            // The body must exist before the header because Len covers header plus body; the
            // ushort cast wraps if that total exceeds 65535 bytes.
            byte[] body = GetBuffer();
            Header.Len = (ushort)(MessageHeader.HeaderSize + body.Length);
            Header.Write(writer);
            writer.Write(body);
        }
        public override byte[] GetBuffer()
        {
            // The buffer size is a fixed 100 bytes (1 + 1 + 2 + 32 + 32 + 12 + 16 + the 4-byte role
            // count) plus 4 per role.
            byte[] data = new byte[100 + 4 * stRoleInfo.lRoleNum];
            int currentCount = 0;

            byte[] tempData = new byte[1] { cClientType };
            System.Buffer.BlockCopy(tempData, 0, data, currentCount, tempData.Length);
            currentCount += tempData.Length;
            tempData = new byte[1] { cPrivilege };
            System.Buffer.BlockCopy(tempData, 0, data, currentCount, tempData.Length);
            currentCount += tempData.Length;
            // acRsv is copied at its own length with no clipping or padding, so it must stay 2
            // bytes for the later fields to land at their offsets.
            tempData = acRsv;
            System.Buffer.BlockCopy(tempData, 0, data, currentCount, tempData.Length);
            currentCount += tempData.Length;
            tempData = Encoding.UTF8.GetBytes(PhoneRegisterID);
            // Truncation counts bytes, not characters, so a 40-byte UTF-8 ID keeps its first 32
            // bytes and may end mid-character.
            Array.Resize(ref tempData, Math.Min(tempData.Length, 32));
            System.Buffer.BlockCopy(tempData, 0, data, currentCount, tempData.Length);
            currentCount += tempData.Length;
            // The new array is already zero-filled, so this copy mainly advances currentCount: a
            // 10-byte ID gets 22 zero bytes and the password starts at offset 4 + 32 = 36.
            if (tempData.Length < 32)
            {
                tempData = new byte[32 - tempData.Length];
                System.Buffer.BlockCopy(tempData, 0, data, currentCount, tempData.Length);
                currentCount += tempData.Length;
            }

            // The password field is 32 bytes and is copied as given, cut at 32 bytes.
            tempData = Password;
            Array.Resize(ref tempData, Math.Min(tempData.Length, 32));
            System.Buffer.BlockCopy(tempData, 0, data, currentCount, tempData.Length);
            currentCount += tempData.Length;
            // After the password slot the offset is 36 + 32 = 68; a null Password would already
            // have thrown at the Length read above.
            if (tempData.Length < 32)
            {
                tempData = new byte[32 - tempData.Length];
                System.Buffer.BlockCopy(tempData, 0, data, currentCount, tempData.Length);
                currentCount += tempData.Length;
            }

            // An 11-digit number encodes to 11 bytes and gets one zero byte of padding, ending the
            // slot at offset 80.
            tempData = Encoding.UTF8.GetBytes(CellPhoneNumber);
            Array.Resize(ref tempData, Math.Min(tempData.Length, 12));
            System.Buffer.BlockCopy(tempData, 0, data, currentCount, tempData.Length);
            currentCount += tempData.Length;
            if (tempData.Length < 12)
            {
                tempData = new byte[12 - tempData.Length];
                System.Buffer.BlockCopy(tempData, 0, data, currentCount, tempData.Length);
                currentCount += tempData.Length;
            }

            // The MAC slot runs from 80 to 96, so the role block always starts at byte 96.
            tempData = Encoding.UTF8.GetBytes(MacAddr);
            Array.Resize(ref tempData, Math.Min(tempData.Length, 16));
            System.Buffer.BlockCopy(tempData, 0, data, currentCount, tempData.Length);
            currentCount += tempData.Length;
            if (tempData.Length < 16)
            {
                tempData = new byte[16 - tempData.Length];
                System.Buffer.BlockCopy(tempData, 0, data, currentCount, tempData.Length);
                currentCount += tempData.Length;
            }

            // This returns 4 + 4 × lRoleNum bytes, which matches the allocation. alRole must hold
            // at least lRoleNum entries or this call throws.
            tempData = stRoleInfo.GetBuffer();
            System.Buffer.BlockCopy(tempData, 0, data, currentCount, tempData.Length);
            currentCount += tempData.Length;

            return data;
        }
    }
}
