/*
 * Encodes and decodes several fixed-layout binary records: a 40-byte organization tree node, a
 * parameter-relation reply holding a list of such nodes, a company-list request, and a
 * parameter-list reply holding 20-byte ALLPARAM_RECORD entries. Each reply's Read pulls a small
 * header from a BinaryReader and then loops over a count taken from that header. It hands the same
 * reader to each element's Read, so elements are consumed back to back. The request and the tree
 * node instead build byte arrays in GetBuffer, copying each field at a running position into a
 * buffer sized up front.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Zaltetec.Monitoring.Utility;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 组织机构树的节点信息
    /// </summary>
    public class ORGANIZATION_TREE_NODE
    {
        /// <summary>
        /// 40 = a 32-byte name field plus four 2-byte shorts; Read and GetBuffer both follow this
        /// layout.
        /// </summary>
        public static int ObjectSize = 40;

        string nodeName;
        short nodeLevel;
        short nodeID;
        short subNodeNum;
        short fatherNodeID;

        public string NodeName	//节点名称 [32]
        {
            get { return nodeName; }
            set { nodeName = value; }
        }

        public short nNodeLevel	//节点所属的层次，用于画图
        {
            get { return nodeLevel; }
            set { nodeLevel = value; }
        }

        public short nNodeID	//节点编号
        {
            get { return nodeID; }
            set { nodeID = value; }
        }

        public short nSubNodeNum	//子节点数
        {
            get { return subNodeNum; }
            set { subNodeNum = value; }
        }

        public short nFatherNodeID	//父节点编号
        {
            get { return fatherNodeID; }
            set { fatherNodeID = value; }
        }

        public void Read(BinaryReader reader)
        {
            byte[] NodeNameBuff = reader.ReadBytes(32);
            string name = UTF8Encoding.UTF8.GetString(NodeNameBuff);
            // Every NUL is stripped, so the zero padding written by GetBuffer disappears when the
            // node is read back in.
            this.NodeName = name.Replace("\0", "");
            this.nNodeLevel = reader.ReadInt16();
            this.nNodeID = reader.ReadInt16();
            this.nSubNodeNum = reader.ReadInt16();
            this.nFatherNodeID = reader.ReadInt16();
        }

        /// <summary>
        /// Writes the same 40-byte layout that Read expects. A null NodeName makes
        /// Encoding.GetBytes throw before anything is written.
        /// </summary>
        public byte[] GetBuffer()
        {
            byte[] buffer = new byte[ObjectSize];
            int position = 0;

            byte[] NodeName = Encoding.UTF8.GetBytes(this.NodeName);
            // Names longer than 32 UTF-8 bytes are cut to 32, which can split a multi-byte
            // character; a name such as "abc" stays 3 bytes.
            Array.Resize(ref NodeName, Math.Min(NodeName.Length, 32));
            Buffer.BlockCopy(NodeName, 0, buffer, position, NodeName.Length);
            position += NodeName.Length;
            // The buffer is freshly allocated and already zero, so this copy of zeros mainly moves
            // position to 32, where the shorts begin. For a 3-byte name it copies 29 bytes.
            if (NodeName.Length < 32)
            {
                byte[] otherData = new byte[32 - NodeName.Length];
                Buffer.BlockCopy(otherData, 0, buffer, position, otherData.Length);
                position += otherData.Length;
            }

            // BitConverter emits the bytes in the machine's own byte order.
            byte[] nNodeLevel = BitConverter.GetBytes(this.nNodeLevel);
            Buffer.BlockCopy(nNodeLevel, 0, buffer, position, nNodeLevel.Length);
            position += nNodeLevel.Length;

            byte[] nNodeID = BitConverter.GetBytes(this.nNodeID);
            Buffer.BlockCopy(nNodeID, 0, buffer, position, nNodeID.Length);
            position += nNodeID.Length;

            byte[] nSubNodeNum = BitConverter.GetBytes(this.nSubNodeNum);
            Buffer.BlockCopy(nSubNodeNum, 0, buffer, position, nSubNodeNum.Length);
            position += nSubNodeNum.Length;

            byte[] nFatherNodeID = BitConverter.GetBytes(this.nFatherNodeID);
            Buffer.BlockCopy(nFatherNodeID, 0, buffer, position, nFatherNodeID.Length);
            position += nFatherNodeID.Length;

            return buffer;
        }
    }

    /// <summary>
    /// 参数相关性数据----客户端响应数据结构
    /// </summary>
    public class SELTEDOR_GET_PARAMRELATION_DATA_RESPONSE : IResponse
        {
            int version;
            short companyIdentifier;
            /// <summary>
            /// Count of the tree nodes that follow in the stream; Read uses it as the loop bound.
            /// </summary>
            short nodeNum;
            List<ORGANIZATION_TREE_NODE> organizationTreeNode;

            //数据版本号
            public int lVersion
            {
                get { return version; }
                set { version = value; }
            }
            //公司的参数编号
            public short nCompanyIdentifier
            {
                get { return companyIdentifier; }
                set { companyIdentifier = value; }
            }
            //节点总个数
            public short nNodeNum
            {
                get { return nodeNum; }
                set { nodeNum = value; }
            }
            //公司树结构
            public List<ORGANIZATION_TREE_NODE> astOrganizationTreeNode
            {
                get { return organizationTreeNode; }
                set { organizationTreeNode = value; }
            }

            /// <summary>
            /// Reads an 8-byte header (4 + 2 + 2) and then nNodeNum nodes of 40 bytes each, so
            /// nNodeNum = 2 takes 88 bytes. A zero or negative count leaves the list empty.
            /// </summary>
            public void  Read(BinaryReader reader)
            {
                this.lVersion = reader.ReadInt32();
                this.nCompanyIdentifier = reader.ReadInt16();
                this.nNodeNum = reader.ReadInt16();

                this.astOrganizationTreeNode = new List<ORGANIZATION_TREE_NODE>();
                // The bound is read from the property on each pass. Because nNodeNum is a short,
                // at most 32767 nodes are read.
                for (int i = 0; i < this.nNodeNum; i++)
                {
                    ORGANIZATION_TREE_NODE asttreenode = new ORGANIZATION_TREE_NODE();
                    asttreenode.Read(reader);
                    this.astOrganizationTreeNode.Add(asttreenode);
                }
            }
    }

    /// <summary>
    /// 客户端请求套餐列表请求数据
    /// </summary>
    public class SELTEDOR_GET_COMPANYLIST_REQUEST : IGetBuffer
    {
        QUICKLYCONFIRM_INFO quicklyConfirmInfo;		//查询条件结构
        int rsv;									// 保留字，此填0.

        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return quicklyConfirmInfo; }
            set { quicklyConfirmInfo = value; }
        }

        public int Rsv  // 保留字，此填0.
        {
            get { return rsv; }
            set { rsv = value; }
        }

        /// <summary>
        /// The output is QUICKLYCONFIRM_INFO.ObjectSize bytes of query condition followed by the
        /// 4-byte reserved word. If the condition buffer is longer than ObjectSize, BlockCopy
        /// throws ArgumentException. If it is shorter, Rsv lands earlier and the tail stays zero.
        /// </summary>
        public byte[] GetBuffer()
        {
            byte[] buffer = new byte[QUICKLYCONFIRM_INFO.ObjectSize + 4];
            int position = 0;

            // The query-condition block comes first, and its length decides where Rsv starts.
            byte[] stQuicklyConfirmInfo = this.stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(stQuicklyConfirmInfo, 0, buffer, position, stQuicklyConfirmInfo.Length);
            position += stQuicklyConfirmInfo.Length;

            byte[] Rsv = BitConverter.GetBytes(this.Rsv);
            Buffer.BlockCopy(Rsv, 0, buffer, position, Rsv.Length);
            position += Rsv.Length;

            return buffer;
        }
    }

    /// <summary>
    /// 参数节信息
    /// </summary>
    public class SELTEDOR_GET_ALLPARAMS_LIST_RESPONSE : IResponse
        {
            short windFieldID;         //风场唯一标识
            ushort recordNum;          //回复的参数版本信息
            ushort recordSize;         //每个记录字节数
            short recordResult;        //查询结果状态
            List<ALLPARAM_RECORD> records;

            public short nWindFieldID
            {
                get { return windFieldID; }
                set { windFieldID = value; }
            }

            public ushort unRecordNum
            {
                get { return recordNum; }
                set { recordNum = value; }
            }

            public ushort unRecordSize
            {
                get { return recordSize; }
                set { recordSize = value; }
            }

            public short nRecordResult
            {
                get { return recordResult; }
                set { recordResult = value; }
            }

            public List<ALLPARAM_RECORD> astRecord
            {
                get { return records; }
                set { records = value; }
            }

            /// <summary>
            /// Reads an 8-byte header of four 2-byte values, then unRecordNum records through
            /// ALLPARAM_RECORD.Read, each a fixed 20 bytes; unRecordNum = 3 means 8 + 60 = 68
            /// bytes. The records are read whatever nRecordResult holds.
            /// </summary>
            public void Read(BinaryReader reader)
            {
                this.nWindFieldID = reader.ReadInt16();
                this.unRecordNum = reader.ReadUInt16();
                this.unRecordSize = reader.ReadUInt16();
                this.nRecordResult = reader.ReadInt16();

                // A fresh list is made on each call, so a second Read replaces the previous
                // records.
                this.astRecord = new List<ALLPARAM_RECORD>();
                for (int i = 0; i < this.unRecordNum; i++)
                {
                    ALLPARAM_RECORD item = new ALLPARAM_RECORD();
                    item.Read(reader);
                    this.astRecord.Add(item);
                }
            }
    }

    /// <summary>
    /// 某台设备的参数类型的所有参数信息
    /// </summary>
    public class ALLPARAM_RECORD
    {
        short convFrom;            //参数数据来自那个配置文件	1 机型参数文件 2监视参数文件
        short allParamSize;        //参数节总字节数
        int deviceModel;           //设备类型
        int mntrProtocal;          //监测协议
        int time;
        int fileIdentifyCode;      //参数文件标识，是一个随机字节流，每创建一个新的参数文件就会创建一个新标识

        public short nConvFrom
        {
            get { return convFrom; }
            set { convFrom = value; }
        }

        public short nAllParamSize
        {
            get { return allParamSize; }
            set { allParamSize = value; }
        }

        public int lDeviceModel
        {
            get { return deviceModel; }
            set { deviceModel = value; }
        }

        public int lMntrProtocal
        {
            get { return mntrProtocal; }
            set { mntrProtocal = value; }
        }

        public int lTime
        {
            get { return time; }
            set { time = value; }
        }

        public int lFileIdentifyCode
        {
            get { return fileIdentifyCode; }
            set { fileIdentifyCode = value; }
        }

        /// <summary>
        /// Consumes 20 bytes, two shorts then four ints, little-endian as BinaryReader always
        /// reads. Reordering these lines would shift every later field.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            this.nConvFrom=reader.ReadInt16();
            this.nAllParamSize=reader.ReadInt16();
            this.lDeviceModel = reader.ReadInt32();
            this.lMntrProtocal=reader.ReadInt32();
            this.lTime=reader.ReadInt32();
            this.lFileIdentifyCode=reader.ReadInt32();
        }
    }
}
