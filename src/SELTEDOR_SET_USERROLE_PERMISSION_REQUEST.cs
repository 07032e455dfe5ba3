/*
 * Builds the request that sets one role's permissions: after the header come the role id, three
 * reserved bytes and sixteen 32-bit permission words. Len in the constructor counts exactly these
 * bytes, so any change to the body must be matched there.
 */
namespace Zaltetec.Monitoring.Client
{
    using System.IO;

    public class SELTEDOR_SET_USERROLE_PERMISSION_REQUEST : MessageBase, IRequest
    {
        private byte ucRoleId;
        private byte ucReserved1;
        private byte ucReserved2;
        private byte ucReserved3;
        private int[] vRolePermission;

        public SELTEDOR_SET_USERROLE_PERMISSION_REQUEST()
        {
            // 4 covers RoleId and the three reserved bytes; 0x40 is 64, for 16 permission words of
            // 4 bytes each.
            base.Header.Len = (ushort)(MessageHeader.HeaderSize + 4 + 0x40);
            base.Header.MsgType = (ushort)MessageType.CldSetUserRolePms;
        }

        public void Write(BinaryWriter writer)
        {
            base.Header.Write(writer);
            writer.Write(this.RoleId);
            writer.Write(this.Rsv1);
            writer.Write(this.Rsv2);
            writer.Write(this.Rsv3);
            // UserPermission must hold at least 16 elements before Write is called; only the first
            // 16 are sent, and a shorter array throws IndexOutOfRangeException after the header
            // and the first bytes have already been written.
            for (int i = 0; i < 0x10; i++)
            {
                writer.Write(this.UserPermission[i]);
            }
        }

        public byte RoleId
        {
            get
            {
                return this.ucRoleId;
            }
            set
            {
                this.ucRoleId = value;
            }
        }

        public byte Rsv1
        {
            get
            {
                return this.ucReserved1;
            }
            set
            {
                this.ucReserved1 = value;
            }
        }

        public byte Rsv2
        {
            get
            {
                return this.ucReserved2;
            }
            set
            {
                this.ucReserved2 = value;
            }
        }

        public byte Rsv3
        {
            get
            {
                return this.ucReserved3;
            }
            set
            {
                this.ucReserved3 = value;
            }
        }

        public int[] UserPermission
        {
            get
            {
                return this.vRolePermission;
            }
            set
            {
                this.vRolePermission = value;
            }
        }
    }
}
