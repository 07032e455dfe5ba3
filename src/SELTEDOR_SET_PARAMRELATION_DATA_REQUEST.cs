/*
 * Serializes a parameter relation tree upload. It writes the quick-confirmation block, a 32-bit
 * version, a 16-bit company identifier and a 16-bit node count, then nNodeNum organization tree
 * nodes, each produced by the node's own GetBuffer. No constructor creates stQuicklyConfirmInfo or
 * the node list, so the caller must set both.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_SET_PARAMRELATION_DATA_REQUEST : IGetBuffer
    {
        /// <summary>
        /// 快速鉴权确认信息
        /// </summary>
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get; set; }

        /// <summary>
        /// 参数关系树版本号
        /// </summary>
        public int lVersion { get; set; }
        /// <summary>
        /// 公司标识符
        /// </summary>
        public short nCompanyIdentifier { get; set; }
        /// <summary>
        /// 组织架构树节点个数,包含公司
        /// </summary>
        public short nNodeNum { get; set; }
        /// <summary>
        /// 组织架构树节点
        /// </summary>
        public List<ORGANIZATION_TREE_NODE> astOrganizationTreeNode { get; set; }

        public byte[] GetBuffer()
        {
            // Each node is assumed to take exactly ORGANIZATION_TREE_NODE.ObjectSize bytes. For
            // example, 3 nodes give ObjectSize + 4 + 2 + 2 + 3 × that node size.
            byte[] data = new byte[QUICKLYCONFIRM_INFO.ObjectSize + sizeof(int) + sizeof(short) + sizeof(short) + ORGANIZATION_TREE_NODE.ObjectSize * nNodeNum];
            int currentCount = 0;
            byte[] temp = stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;

            temp = BitConverter.GetBytes(lVersion);
            Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;

            temp = BitConverter.GetBytes(nCompanyIdentifier);
            Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;

            temp = BitConverter.GetBytes(nNodeNum);
            Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
            currentCount += temp.Length;

            // nNodeNum, not the list's Count, drives the loop. Extra list entries are ignored, and
            // a list shorter than nNodeNum throws ArgumentOutOfRangeException.
            for (int index = 0; index < nNodeNum; ++index)
            {
                // A node buffer longer than its ObjectSize makes a later BlockCopy overrun and
                // throw.
                temp = astOrganizationTreeNode[index].GetBuffer();
                Buffer.BlockCopy(temp, 0, data, currentCount, temp.Length);
                currentCount += temp.Length;
            }
            return data;
        }
    }
}
