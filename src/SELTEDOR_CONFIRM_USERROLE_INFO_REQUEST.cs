/*
 * Serializes a list of user-to-role assignments into one byte block. The request's GetBuffer asks
 * each CLOUD_HIST_ASSIGN_ROLE_TO_SINGLE_USER entry for its own bytes and sums their lengths. It
 * then writes a 4-byte UserNum followed by the entries in list order. Every integer is written
 * with BitConverter in host byte order.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_CONFIRM_USERROLE_INFO_REQUEST
    {
        // 账号数量
        private int _Usernum;
        /// <summary>
        /// UserNum, not the list's Count, decides how many entries GetBuffer serializes, so the
        /// list must hold at least that many.
        /// </summary>
        public int UserNum
        {
            get
            {
                return _Usernum;
            }
            set
            {
                _Usernum = value;
            }

        }
        // 账号角色关联表
        private List<CLOUD_HIST_ASSIGN_ROLE_TO_SINGLE_USER> _HwCloudAssignRoleToSingleUseInfo;
                
        public List<CLOUD_HIST_ASSIGN_ROLE_TO_SINGLE_USER> HwCloudAssignRoleToSingleUseInfo
        {
            get
            {
                return _HwCloudAssignRoleToSingleUseInfo;
            }
            set
            {
                _HwCloudAssignRoleToSingleUseInfo = value;
            }
        }

        public  byte[] GetBuffer()
        {
            if (this.UserNum>0)
            {
                // Entries are serialized first so that the total size is known before the output
                // buffer is allocated.
                List<byte[]> listTemp=new List<byte[]>();
                int totalLength=0;
                for (int i = 0; i < this.UserNum; i++)
                {
                    byte[] buf_temp = this.HwCloudAssignRoleToSingleUseInfo[i].GetBuffer();
                    totalLength += buf_temp.Length;
                    listTemp.Add(buf_temp);
                }
                // For example, two users with 1 and 3 roles give 12 + 20 bytes of entries, so buf
                // is 4 + 32 = 36 bytes.
                byte[] buf = new byte[4 + totalLength];
                int offset = 0;
                byte[] buf_temp1 = BitConverter.GetBytes(this.UserNum);
                System.Buffer.BlockCopy(buf_temp1, 0, buf, offset, buf_temp1.Length);
                offset += buf_temp1.Length;

                // Entries are copied in the order they were serialized, each starting where the
                // previous one ended.
                for (int i = 0; i < this.UserNum; i++)
                {
                     buf_temp1 = listTemp[i];
                    System.Buffer.BlockCopy(buf_temp1, 0, buf, offset, buf_temp1.Length);
                    offset += buf_temp1.Length;
                }
                return buf;
            }
            else
            {
                // With a UserNum of 0 or below, no buffer is built, and callers receive null
                // rather than an empty or count-only block.
                return null;
            }

        }

    }
    /// <summary>
    /// 登陆账号与角色关联表
    /// </summary>
    public class CLOUD_HIST_ASSIGN_ROLE_TO_SINGLE_USER
    {

        //用户ID
        private int _UserId;
        public int UserId
        {
            get
            {
                return _UserId;
            }
            set
            {
                _UserId = value;
            }

        }
        //角色个数
        private int _RoleNum;
        /// <summary>
        /// RoleNum is written as the second Int32 and also bounds the loop over RoleId.
        /// </summary>
        public int RoleNum
        {
            get
            {
                return _RoleNum;
            }
            set
            {
                _RoleNum = value;
            }

        }


        //角色ID数组
        private int[] _RoleId;
        public int[] RoleId
        {
            get
            {
                return _RoleId;
            }
            set
            {
                _RoleId = value;
            }

        }

        public byte[] GetBuffer()
        {
            // Size is 8 + 4 * RoleNum. With RoleNum 0 this gives 8 bytes. With 3 roles it gives 20.
            byte[] buf = new byte[8 + 4 * this.RoleNum];
            int offset = 0;
            // The layout is UserId at offset 0, RoleNum at offset 4, then the role IDs from offset
            // 8 in array order.
            byte[] buf_temp = BitConverter.GetBytes(this.UserId);
            System.Buffer.BlockCopy(buf_temp, 0, buf, offset, buf_temp.Length);
            offset += buf_temp.Length;
            buf_temp = BitConverter.GetBytes(this.RoleNum);
            System.Buffer.BlockCopy(buf_temp, 0, buf, offset, buf_temp.Length);
            offset += buf_temp.Length;
            // RoleId must hold at least RoleNum entries.
            for (int i = 0; i < this.RoleNum; i++)
            {
                buf_temp = BitConverter.GetBytes(this.RoleId[i]);
                System.Buffer.BlockCopy(buf_temp, 0, buf, offset, buf_temp.Length);
                offset += buf_temp.Length;
            }
            return buf;
        }

    }
}
