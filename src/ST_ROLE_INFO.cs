/*
 * Holds a role list laid out as a 32-bit count followed by that many 32-bit role IDs. Read decodes
 * this layout from a stream, and GetBuffer writes the same layout back out, 4 + 4 × lRoleNum bytes
 * in total.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class ST_ROLE_INFO
    {
        /// <summary>
        /// 角色数目
        /// </summary>
        public int lRoleNum { get; set; }
        /// <summary>
        /// 角色内容缓存
        /// </summary>
        public int[] alRole { get; set; }

        public void Read(System.IO.BinaryReader reader)
        {
            lRoleNum = reader.ReadInt32();
            // A negative count is rejected; a count larger than the remaining data makes ReadInt32
            // throw at the end of the stream.
            if (lRoleNum < 0)
            {
                throw new System.IO.InvalidDataException("lRoleNum");
            }
            List<int> roles = new List<int>();
            for (int i = 0; i < lRoleNum; i++)
            {
                roles.Add(reader.ReadInt32());
            }
            alRole = roles.ToArray();
        }
        public byte[] GetBuffer()
        {
            // The size follows lRoleNum, not alRole.Length, so the array must hold at least that
            // many entries. For example, 3 roles give 4 + 3 × 4 = 16 bytes.
            int count = sizeof(int) + lRoleNum * sizeof(int);
            byte[] data = new byte[count];
            int currentCount = 0;
            byte[] temp = BitConverter.GetBytes(lRoleNum);
            System.Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;
            for (int i = 0; i < lRoleNum; i++)
            {
                temp = BitConverter.GetBytes(alRole[i]);
                System.Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
                currentCount += temp.Length;
            }

            return data;
        }
    }
}
