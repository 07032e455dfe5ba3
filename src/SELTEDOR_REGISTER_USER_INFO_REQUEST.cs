/*
 * Serialises a new-user request into a fixed-layout byte array. Text and password fields go into
 * zero-padded slots of set widths, numeric fields follow in native byte order, and the role block
 * from ST_ROLE_INFO is appended last. GetBuffer sizes the array from the role count before
 * writing, then copies each field at a running offset, so the order of the copies is the wire
 * order. UserName, CellPhoneNumber and MacAddr start out null and must be set before GetBuffer.
 */
using System;
using System.Text;
using Zaltetec.Monitoring.Utility;

namespace Zaltetec.Monitoring.Client
{
    // 新建用户请求
    public class SELTEDOR_REGISTER_USER_INFO_REQUEST : IGetBuffer
    {
        /// <summary>
        /// The defaults give a 32-byte all-zero password and a fresh role object, so only the
        /// string fields must be supplied before serialising.
        /// </summary>
        public SELTEDOR_REGISTER_USER_INFO_REQUEST()
        {
            this.Password = new byte[32];
            this.stRoleInfo = new ST_ROLE_INFO();
        }

        private string sUserName;
        public string UserName
        {
            get { return sUserName; }
            set { sUserName = value; }
        }

        private Byte[] ucPassword;
        public Byte[] Password
        {
            get { return ucPassword; }
            set { ucPassword = value; }
        }

        private Int16 sCompanyID;
        public Int16 CompanyID
        {
            get { return sCompanyID; }
            set { sCompanyID = value; }
        }

        private Byte ucRsv;
        public Byte Rsv
        {
            get { return ucRsv; }
            set { ucRsv = value; }
        }

        private Byte registerType;
        public Byte cRegisterType
        {
            get { return registerType; }
            set { registerType = value; }
        }

        private Int32 userID;
        public Int32 lUserID
        {
            get { return userID; }
            set { userID = value; }
        }

        private string cellPhoneNumber;
        public string CellPhoneNumber
        {
            get { return cellPhoneNumber; }
            set { cellPhoneNumber = value; }
        }

        private string sMacAddr;
        public string MacAddr
        {
            get { return sMacAddr; }
            set { sMacAddr = value; }
        }

        private ST_ROLE_INFO oStRoleInfo;
        public ST_ROLE_INFO stRoleInfo
        {
            get { return oStRoleInfo; }
            set { oStRoleInfo = value; }
        }

        public byte[] GetBuffer( )
        {
            // Fixed part is 100 bytes: 32 name + 32 password + 2 company + 1 reserved + 1 type + 4
            // user ID + 12 phone + 16 MAC, plus 4 for the role count, and 4 bytes per role. With
            // 2 roles this gives 112 bytes.
            byte[] data = new byte[104 + 4 * this.stRoleInfo.lRoleNum];
            int position = 0;
            // Strings longer than their slot are cut at its end, so every field keeps its place.
            // A null string makes GetBytes throw.
            byte[] buff = System.Text.Encoding.UTF8.GetBytes(this.UserName);
            Array.Resize(ref buff, Math.Min(buff.Length, 32));
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;
            if (buff.Length < 32)
            {
                // The slot ends up zero-terminated only when the text is shorter than 32 bytes.
                buff = new byte[32 - buff.Length];
                System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
                position += buff.Length;
            }

            // Password is handled as raw bytes, not text. Array.Resize allocates a new array only
            // when the length changes, so a longer Password is cut in the copy while the object's
            // own array is left as it is.
            buff = this.Password;
            Array.Resize(ref buff, Math.Min(buff.Length, 32));
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;
            if (buff.Length < 32)
            {
                buff = new byte[32 - buff.Length];
                System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
                position += buff.Length;
            }

            // BitConverter writes in the machine's byte order, which is little-endian on common
            // platforms.
            buff = BitConverter.GetBytes(this.CompanyID);
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            buff = new Byte[] { this.Rsv };
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            buff = new Byte[] { this.cRegisterType };
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            // lUserID takes 4 bytes at offset 68, after 32 + 32 + 2 + 1 + 1 bytes of earlier
            // fields.
            buff = BitConverter.GetBytes(this.lUserID);
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            // The phone slot is 12 bytes; for instance, an 11-digit number gives 11 bytes followed
            // by one zero byte.
            buff = System.Text.Encoding.UTF8.GetBytes(this.CellPhoneNumber);
            Array.Resize(ref buff, Math.Min(buff.Length, 12));
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;
            if (buff.Length < 12)
            {
                buff = new byte[12 - buff.Length];
                System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
                position += buff.Length;
            }

            // The MAC text gets a 16-byte slot under the same cut-or-pad rule.
            buff = System.Text.Encoding.UTF8.GetBytes(this.MacAddr);
            Array.Resize(ref buff, Math.Min(buff.Length, 16));
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;
            if (buff.Length < 16)
            {
                buff = new byte[16 - buff.Length];
                System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
                position += buff.Length;
            }

            // The role info must produce exactly 4 + 4 * lRoleNum bytes, or the copy will not
            // fit the allocated buffer.
            buff = this.stRoleInfo.GetBuffer();
            // When the role bytes match the allocation, position ends equal to data.Length.
            System.Buffer.BlockCopy(buff, 0, data, position, buff.Length);
            position += buff.Length;

            return data;
        }
    };
}
