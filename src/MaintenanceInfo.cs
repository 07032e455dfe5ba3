/*
 * Builds the outgoing byte buffer for a maintenance submission and declares two appendix
 * description holders. GetBuffer writes the confirm-info block first, then a fixed 44-byte run of
 * identifiers, flags and section sizes, then the Data bytes. It copies each value into one
 * preallocated array at a running offset. The two ST_APPENDIX classes only hold appendix sizes,
 * counts, names and offsets as properties and have no serialization of their own.
 */
using System;
using System.Collections.Generic;
using System.Text;


namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 初始驿网络化运维初始请求结构
    /// </summary>
    public class SELTEDOR_MAINTENANCE_SUBMIT_DATA_REQUEST : IGetBuffer
    {
        /// <summary>
        /// 确认信息结构体
        /// </summary>
        private QUICKLYCONFIRM_INFO _stQuicklyConfirmInfo;
        /// <summary>
        /// 风场
        /// </summary>
        private Int16 _WindFarmID;
        /// <summary>
        /// 转换器
        /// </summary>
        private Int16 _ConvID;
        /// <summary>
        /// 维护单
        /// </summary>
        private Int32 _MaintenanceOrder;
        /// <summary>
        /// 故障时间
        /// </summary>
        private Int32 _FaultTime;
        /// <summary>
        /// 提交者ID
        /// </summary>
        private Int32 _SubmitPersionID;
        /// <summary>
        /// 提交者角色
        /// </summary>
        public sbyte cRoleID;
       /// <summary>
       /// 问题类型
       /// </summary>
        public sbyte cQuestionType;

        /// <summary>
        /// 保留
        /// </summary>
        public sbyte[] cRsv;

        /// <summary>
        /// 提交类型
        /// </summary>
        private sbyte _SubmitType;
        /// <summary>
        /// 结论标识
        /// </summary>
        private sbyte _ResultState;
        /// <summary>
        /// 描述大小
        /// </summary>
        private Int16 _DescriptionSize;
        /// <summary>
        /// 处理办法大小
        /// </summary>
        private Int16 _SolutionSize;
        /// <summary>
        /// 保留信息大小
        /// </summary>
        private Int16 _NoticeInfoSize;
        /// <summary>
        /// 参数截图大小
        /// </summary>
        private Int32 _ParamImageSize;
        /// <summary>
        /// 历史告警大小
        /// </summary>
        private Int32 _EventlogSize;
        /// <summary>
        /// 故障录波
        /// </summary>
        private Int32 _FaultOscSize;
        /// <summary>
        /// 附件
        /// </summary>
        private Int32 _AppendixSize;
        /// <summary>
        /// 数据包
        /// </summary>
        private Byte[] _Data;

        /// <summary>
        /// Its GetBuffer output goes first in the send buffer, in space reserved as
        /// QUICKLYCONFIRM_INFO.ObjectSize bytes.
        /// </summary>
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return _stQuicklyConfirmInfo; }
            set { _stQuicklyConfirmInfo = value; }
        }

        public short WindFarmID
        {
            get { return _WindFarmID; }
            set { _WindFarmID = value; }
        }

        public short ConvID
        {
            get { return _ConvID; }
            set { _ConvID = value; }
        }

        public int MaintenanceOrder
        {
            get { return _MaintenanceOrder; }
            set { _MaintenanceOrder = value; }
        }

        public int FaultTime
        {
            get { return _FaultTime; }
            set { _FaultTime = value; }
        }

        public int SubmitPersionID
        {
            get { return _SubmitPersionID; }
            set { _SubmitPersionID = value; }
        }

        /// <summary>
        /// SubmitType and ResultState each take one byte on the wire, written just after the two
        /// reserved zero bytes.
        /// </summary>
        public sbyte SubmitType
        {
            get { return _SubmitType; }
            set { _SubmitType = value; }
        }

        public sbyte ResultState
        {
            get { return _ResultState; }
            set { _ResultState = value; }
        }

        /// <summary>
        /// DescriptionSize, SolutionSize and NoticeInfoSize go out as 2 bytes each; the four size
        /// fields after them are Int32 and take 4 bytes each.
        /// </summary>
        public short DescriptionSize
        {
            get { return _DescriptionSize; }
            set { _DescriptionSize = value; }
        }

        public short SolutionSize
        {
            get { return _SolutionSize; }
            set { _SolutionSize = value; }
        }

        public short NoticeInfoSize
        {
            get { return _NoticeInfoSize; }
            set { _NoticeInfoSize = value; }
        }

        public int ParamImageSize
        {
            get { return _ParamImageSize; }
            set { _ParamImageSize = value; }
        }

        public int EventlogSize
        {
            get { return _EventlogSize; }
            set { _EventlogSize = value; }
        }

        public int FaultOscSize
        {
            get { return _FaultOscSize; }
            set { _FaultOscSize = value; }
        }

        public int AppendixSize
        {
            get { return _AppendixSize; }
            set { _AppendixSize = value; }
        }

        /// <summary>
        /// Must be non-null before GetBuffer, because GetBuffer reads Data.Length to size the
        /// buffer; an empty array adds no bytes.
        /// </summary>
        public byte[] Data
        {
            get { return _Data; }
            set { _Data = value; }
        }

        /// <summary>
        /// Leaves every field at its default, so Data has to be assigned before GetBuffer is
        /// called.
        /// </summary>
        public SELTEDOR_MAINTENANCE_SUBMIT_DATA_REQUEST()
        {
       
        }

        #region IGetBuffer 成员

        /// <summary>
        /// Allocates SendBuffer once. For each field it gets the field's bytes, copies them at
        /// offset and advances offset by their length, so the statement order below is the byte
        /// order of the message.
        /// </summary>
        public byte[] GetBuffer()
        {
           
            // Fixed part after the confirm-info block: the fields written below take
            // 2+2+4+4+4+1+1+2+1+1+2+2+2+4+4+4+4 = 44 bytes, followed by Data.
            byte[] SendBuffer = new byte[2 + 2 + 4 + 4 + 4 + 1 + 1 + 2 + 1 + 1 + 2 + 2 + 2 + 4 + 4 + 4 + 4 + Data.Length + QUICKLYCONFIRM_INFO.ObjectSize];
            Byte[] Temp;

            int offset = 0;
            // Everything after this block assumes it took exactly ObjectSize bytes. If it is
            // shorter, later fields shift forward and the end stays zero; if it is longer, the
            // final copy of Data runs past the buffer and BlockCopy throws.
            Temp = stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;

            // BitConverter uses the machine's byte order, so on little-endian hardware each Int16
            // and Int32 is written low byte first.
            Temp = BitConverter.GetBytes(WindFarmID);
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;
            Temp = BitConverter.GetBytes(ConvID);
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;
            Temp = BitConverter.GetBytes(MaintenanceOrder);
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;
            Temp = BitConverter.GetBytes(FaultTime);
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;
            Temp = BitConverter.GetBytes(SubmitPersionID);
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;


            // sbyte values are cast to byte, which keeps their bit pattern; for example, -1 goes
            // out as 0xFF.
            Temp = new byte[1] { (byte)cRoleID };
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;

            Temp = new byte[1] { (byte)cQuestionType };
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;

            // The reserved slot is always two zero bytes, whatever cRsv holds.
            Temp = new byte[2];
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;



            Temp = new byte[1] { (byte)SubmitType };
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;
            Temp = new byte[1] { (byte)ResultState };
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;
            // Section sizes are copied as set; GetBuffer does not compare them with Data.Length or
            // with each other.
            Temp = BitConverter.GetBytes(DescriptionSize);
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;
            Temp = BitConverter.GetBytes(SolutionSize);
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;
            Temp = BitConverter.GetBytes(NoticeInfoSize);
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;
            Temp = BitConverter.GetBytes(ParamImageSize);
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;
            Temp = BitConverter.GetBytes(EventlogSize);
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;
            Temp = BitConverter.GetBytes(FaultOscSize);
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;
            Temp = BitConverter.GetBytes(AppendixSize);
            Buffer.BlockCopy(Temp, 0, SendBuffer, offset, Temp.Length);
            offset += Temp.Length;
           
            // Example: with Data of 10 bytes and a confirm block of exactly ObjectSize bytes,
            // offset here is ObjectSize + 44, and it ends at ObjectSize + 54, which is
            // SendBuffer.Length.
            Buffer.BlockCopy(Data, 0, SendBuffer, offset, Data.Length);
            offset += Data.Length;
            return SendBuffer;
        }

        #endregion
    } 

    /// <summary>
    /// Holds one appendix entry's name and offset as plain data, with no read or write logic.
    /// </summary>
    public class ST_APPENDIX_NAME_SIZE_INFO
    {

        /// <summary>
        /// 附件偏移量,这个值去取决附件大小，保留
        /// </summary>
        private int _AppendixOffset;
        private String _AppendixName;
        /// <summary>
        /// 附件偏移量,这个值去取决附件大小，保留
        /// </summary>
        public int AppendixOffset
        {
            get { return _AppendixOffset; }
            set { _AppendixOffset = value; }
        }

        public string AppendixName
        {
            get { return _AppendixName; }
            set { _AppendixName = value; }
        }


    }

    /// <summary>
    /// Groups appendix totals with a list of per-appendix name and offset entries; the list stays
    /// null until it is assigned.
    /// </summary>
    public class ST_APPENDIX_HEAD_INFO
    {
    

        /// <summary>
        /// 附件大小
        /// </summary>
        private Int32 _AppendixSize;
        /// <summary>
        /// 附件头大小
        /// </summary>
        private Int32 _AppendixHeadSize;
        /// <summary>
        /// 附件数量
        /// </summary>
        private Int32 _AppendixNum;
        /// <summary>
        /// 附件名大小和偏移列表
        /// </summary>
        private List<ST_APPENDIX_NAME_SIZE_INFO> _AppendixNameSizeInfo;

        /// <summary>
        /// 附件大小
        /// </summary>
        public int AppendixSize
        {
            get { return _AppendixSize; }
            set { _AppendixSize = value; }
        }

        public int AppendixHeadSize
        {
            get { return _AppendixHeadSize; }
            set { _AppendixHeadSize = value; }
        }

        public int AppendixNum
        {
            get { return _AppendixNum; }
            set { _AppendixNum = value; }
        }

        public List<ST_APPENDIX_NAME_SIZE_INFO> AppendixNameSizeInfo
        {
            get { return _AppendixNameSizeInfo; }
            set { _AppendixNameSizeInfo = value; }
        }

    
    }
}
