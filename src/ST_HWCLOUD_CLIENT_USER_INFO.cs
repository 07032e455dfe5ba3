/*
 * Holds one user record and converts it to and from an 84-byte layout: a 32-byte name, a 32-byte
 * password, an Int32 id, a role byte, a packed byte, an Int16 company id and a 12-byte phone
 * number. Read decodes the text fields as UTF-8 and cuts the password at its first NUL. GetBuffer
 * writes the same fields back, truncating or zero-padding each fixed slot. The packed byte is
 * split into two nibble fields only on Read.
 */
using System;
using System.IO;
using System.Text;


namespace Zaltetec.Monitoring.Client
{
    public class ST_HWCLOUD_CLIENT_USER_INFO
    {
        /// <summary>
        /// 84 = 32 + 32 + 4 + 1 + 1 + 2 + 12, the widths Read consumes and GetBuffer writes.
        /// </summary>
        public static int ObjectSize = 84;
        private string m_UserName;
        public string UserName
        {
            get { return m_UserName; }
            set { m_UserName = value; }
        }

        private byte[] m_Password;
        public byte[] Password
        {
            get { return m_Password; }
            set { m_Password = value; }
        }
        private int m_UserID;
        public int UserID
        {
            get { return m_UserID; }
            set { m_UserID = value; }
        }
        private byte m_UserRole;
        public byte UserRole
        {
            get { return m_UserRole; }
            set { m_UserRole = value; }
        }
        private byte m_ComboParam;
        public byte ComboParam
        {
            get { return m_ComboParam; }
            set { m_ComboParam = value; }
        }
        private Int16 m_CompanyID;
        public Int16 CompanyID
        {
            get { return m_CompanyID; }
            set { m_CompanyID = value; }
        }
        private string m_CellPhoneNumber;
        public string CellPhoneNumber
        {
            get { return m_CellPhoneNumber; }
            set { m_CellPhoneNumber = value; }
        }
        /// <summary>
        /// These hold the low and high nibble of ComboParam and are set by Read; GetBuffer writes
        /// ComboParam itself, so changing only these two fields does not change the output.
        /// </summary>
        public byte UserGrpFlag;
        public byte LoginState;

        public ST_HWCLOUD_CLIENT_USER_INFO()
        {
            this.Password = new byte[32];
        }
        public void Read(BinaryReader reader)
        {
            byte[] buffer = reader.ReadBytes(32);
            string tmpstr = (System.Text.Encoding.UTF8.GetString(buffer));
            // Removes every NUL, not only the trailing padding, so a 32-byte slot holding "abc"
            // followed by 29 zeros gives "abc".
            this.UserName = tmpstr.Replace("\0", "");
            buffer = reader.ReadBytes(32);
            sbyte lastIndex = -1;
            bool nulFound = false;
            // Finds the first NUL; lastIndex is the index of the last password byte before it, so a
            // NUL at 0 gives -1.
            for (int i = 0; i < 32; i++)
            {
                if (buffer[i] == 0)
                {
                    lastIndex = (sbyte)(i - 1);
                    nulFound = true;
                    break;
                }
            }
            // No NUL in all 32 bytes means the password fills the whole slot, so all 32 bytes are
            // kept.
            if (nulFound == false)
            {
                lastIndex = 31;
            }
            // An empty password becomes a zero-length array.
            if (lastIndex == -1)
            {
                this.Password = new byte[0];
            }
            else
            {
                // Keeps the bytes before the first NUL: for a NUL at index 5, lastIndex is 4 and
                // the array holds 5 bytes; any bytes after the NUL are dropped.
                this.Password = new byte[lastIndex + 1];
                for (int i = 0; i < lastIndex + 1; i++)
                {
                    this.Password[i] = buffer[i];
                }
            }

            this.UserID = reader.ReadInt32();
            this.UserRole = reader.ReadByte();
            this.ComboParam = reader.ReadByte();
            // Example: ComboParam 0x35 gives UserGrpFlag 5 and LoginState 3.
            this.UserGrpFlag = (byte)(this.ComboParam & 0x0f);
            this.LoginState = (byte)((this.ComboParam & 0xf0) >> 4);
            this.CompanyID = reader.ReadInt16();
            // The phone slot is 12 bytes, decoded and NUL-stripped like the name.
            buffer = reader.ReadBytes(12); 
            tmpstr = (System.Text.Encoding.UTF8.GetString(buffer));
            this.CellPhoneNumber = tmpstr.Replace("\0", ""); 
        }
        public byte[] GetBuffer()
        {
            // UserName and CellPhoneNumber must be non-null here, since Encoding.GetBytes throws
            // on null; the constructor sets only Password.
            byte[] buffer = new byte[ObjectSize];
            int ofs = 0;
            // A name longer than 32 encoded bytes is cut at 32, so the later fields keep their
            // places.
            byte[] tmpbuf = System.Text.Encoding.UTF8.GetBytes(this.UserName);
            Array.Resize(ref tmpbuf, Math.Min(tmpbuf.Length, 32));
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            if (tmpbuf.Length < 32)
            {
                // The pad is zero bytes, which the new buffer already holds; copying it only moves
                // ofs on to the next slot at 32.
                tmpbuf = new byte[32 - tmpbuf.Length];
                System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
                ofs += tmpbuf.Length;
            }
            // Password bytes are written as they are, with no encoding; an array that Read cut at
            // its first NUL is zero-padded back to 32 here.
            tmpbuf = this.Password;
            Array.Resize(ref tmpbuf, Math.Min(tmpbuf.Length, 32));
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            if (tmpbuf.Length < 32)
            {
                tmpbuf = new byte[32 - tmpbuf.Length];
                System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
                ofs += tmpbuf.Length;
            }
            tmpbuf = BitConverter.GetBytes(this.UserID);
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            tmpbuf = new byte[1] { this.UserRole };
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            tmpbuf = new byte[1] { this.ComboParam };
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            // CompanyID lands at offset 70 and the phone slot at 72, so the record ends at 84.
            tmpbuf = BitConverter.GetBytes(this.CompanyID);
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            tmpbuf = System.Text.Encoding.UTF8.GetBytes(this.CellPhoneNumber);
            Array.Resize(ref tmpbuf, Math.Min(tmpbuf.Length, 12));
            System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
            ofs += tmpbuf.Length;
            if (tmpbuf.Length < 12)
            {
                tmpbuf = new byte[12 - tmpbuf.Length];
                System.Buffer.BlockCopy(tmpbuf, 0, buffer, ofs, tmpbuf.Length);
                ofs += tmpbuf.Length;
            }
            return buffer;
        }
    }
}
