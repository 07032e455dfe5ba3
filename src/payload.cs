/*
 * Defines binary message layouts for a monitoring client and converts them to and from bytes.
 * Requests use one of two routes. GetBuffer builds a byte array field by field with BitConverter,
 * which uses host byte order, and Buffer.BlockCopy, advancing an offset. Write emits a
 * MessageHeader and then the body fields through a BinaryWriter, which is always little-endian.
 * Responses derived from MessageBase read their header first, then body fields in wire order, and
 * size their lists and arrays from counts read earlier in the same message. Every layout depends
 * on the exact order of these reads and writes, so moving one statement shifts every later field.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 故录文件匹配请求结构
    /// </summary>
    public class HWMSG_WAVE_DATA_LIST_REQ
    {
        /// <summary>
        /// 最小时间
        /// </summary>
        public int lMinTime { get; set; }
        /// <summary>
        /// 最大时间
        /// </summary>
        public int lMaxTime { get; set; }
        /// <summary>
        /// 故障录波器，故障录波子站ID
        /// </summary>
        public sbyte cDevFrom { get; set; }
        /// <summary>
        /// 1 “cfg“ / 2 “dat“
        /// </summary>
        public sbyte cFileType { get; set; }
        /// <summary>
        /// 装置类型
        /// </summary>
        public short nConvFrom { get; set; }
        /// <summary>
        /// 风场id
        /// </summary>
        public short nWindFieldID { get; set; }
        /// <summary>
        /// 匹配条数
        /// </summary>
        public short lLimitNum { get; set; }
        /// <summary>
        /// 构造
        /// </summary>
        public HWMSG_WAVE_DATA_LIST_REQ()
        {
            //默认为-1创建最大时间到当前时间申请
            lMaxTime = -1;
            // lLimitNum is not assigned here and so stays 0, unlike the other fields.
            lMinTime = -1;
            cDevFrom = -1;
            cFileType = -1;
            nConvFrom = -1;
            nWindFieldID = -1;
        }
        /// <summary>
        /// 获取缓冲区
        /// </summary>
        /// <returns></returns>
        public byte[] GetBuffer()
        {
            // 16 bytes = 4 (lMinTime) + 4 (lMaxTime) + 1 (cDevFrom) + 1 (cFileType) + 2
            // (nConvFrom) + 2 (nWindFieldID) + 2 (lLimitNum). A new field must grow this size too,
            // or BlockCopy throws once offset runs past the end.
            byte[] buffer = new byte[16];
            int offset = 0;
            byte[] bytes;

            // BitConverter gives 4 bytes in host byte order. With the constructor defaults the
            // first 8 bytes are all 0xFF, since each is -1.
            bytes = BitConverter.GetBytes(lMinTime);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            bytes = BitConverter.GetBytes(lMaxTime);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            // A one-byte array is built by hand because BitConverter has no sbyte overload and the
            // call would widen to a 2-byte short. The cast keeps the two's-complement bits, so -1
            // goes out as 0xFF.
            bytes = new byte[1] { (byte)cDevFrom };
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            bytes = new byte[1] { (byte)cFileType };
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;


            // From here the fields are shorts of 2 bytes each, filling offsets 10 to 15.
            bytes = BitConverter.GetBytes(nConvFrom);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            bytes = BitConverter.GetBytes(nWindFieldID);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            bytes = BitConverter.GetBytes(lLimitNum);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            // offset is 16 here, exactly the buffer length.
            return buffer;
        }
    }

    /// <summary>
    /// 批量更改用户信息
    /// </summary>
    public class SELTEDOR_CHANGE_USER_INFO_REQUEST: IGetBuffer
    {
        /// <summary>
        /// 快速确认序列字段
        /// </summary>
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get; set; }
        /// <summary>
        /// 要修改的用户数
        /// </summary>
        public short RecordNum { get; set; }
        /// <summary>
        /// 单个用户大小
        /// </summary>
        public short RecordSize { get; set; }
        /// <summary>
        /// 用户数据
        /// </summary>
        public List<ST_HWCLOUD_CHANGE_USER_INFO> CloudChangeUserInfo { get; set; }

        /// <summary>
        /// 构造
        /// </summary>
        public SELTEDOR_CHANGE_USER_INFO_REQUEST()
        {

        }

        /// <summary>
        /// 获取缓冲区
        /// </summary>
        /// <returns>字节流</returns>
        public byte[] GetBuffer()
        {
            // With no records the method returns null, not an empty or header-only buffer, so
            // callers must handle null. RecordNum also sets how many list entries are serialized,
            // so CloudChangeUserInfo needs at least that many or the indexer throws.
            if (RecordNum > 0)
            {
                // Each record is serialized first so the total length is known before the output
                // array is allocated.
                List<byte[]> listBuffer = new List<byte[]>();
                int totalLength = 0;
                for (int i = 0; i < RecordNum; i++)
                {
                    byte[] temp = CloudChangeUserInfo[i].GetBuffer();
                    totalLength += temp.Length;
                    listBuffer.Add(temp);
                }
                // Size = QUICKLYCONFIRM_INFO.ObjectSize for the confirm block + 4 for RecordNum
                // and RecordSize (2 each) + the summed record bytes. For example, two records of
                // 40 bytes would give ObjectSize + 4 + 80.
                byte[] buffer = new byte[4 + totalLength + QUICKLYCONFIRM_INFO.ObjectSize];

                int offset = 0;
                byte[] bytes;

                // stQuicklyConfirmInfo must be set before this call. Its bytes lead the buffer in
                // the QUICKLYCONFIRM_INFO.ObjectSize bytes reserved for them.
                bytes = stQuicklyConfirmInfo.GetBuffer();
                Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
                offset += bytes.Length;

                bytes = BitConverter.GetBytes(this.RecordNum);
                Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
                offset += bytes.Length;

                // RecordSize is copied as the caller set it, not derived from the serialized
                // records.
                bytes = BitConverter.GetBytes(RecordSize);
                Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
                offset += bytes.Length;


                // Records follow in list order, reusing the buffers built in the first loop.
                for (int i = 0; i < RecordNum; i++)
                {
                    bytes = listBuffer[i];
                    Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
                    offset += bytes.Length;
                }

                return buffer;
            }
            else
            {
                return null;
            }
        }
    }

    /// <summary>
    /// 用户上报信息
    /// </summary>
    public class ST_HWCLOUD_CHANGE_USER_INFO
    {
        /// <summary>
        /// 权限标志
        /// </summary>
        public int State;
        /// <summary>
        /// 用户信息
        /// </summary>
        public ST_HWCLOUD_CLIENT_USER_INFO CloudClientUserInfo;
        /// <summary>
        /// 结构大小
        /// </summary>
        public static int ObjectSize = 4 + ST_HWCLOUD_CLIENT_USER_INFO.ObjectSize;
        /// <summary>
        /// 获取缓冲区
        /// </summary>
        /// <returns></returns>
        public byte[] GetBuffer()
        {
            // The user info is serialized first because its byte length sizes the result, and
            // CloudClientUserInfo must not be null.
            byte[] temp = CloudClientUserInfo.GetBuffer();

            // 4 bytes for State come before the user info. The length is taken from the actual
            // buffer, not from ObjectSize.
            byte[] buffer = new byte[4 + temp.Length];

            int offset = 0;
            byte[] bytes;

            bytes = BitConverter.GetBytes(this.State);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            Buffer.BlockCopy(temp, 0, buffer, offset, temp.Length);
            offset += temp.Length;

            return buffer;
        }
    }

    /// <summary>
    /// 历史趋势数据曲线响应
    /// </summary>
    public class HISTORYSERVER_GET_HIST_TENDENCY_CHART_RESPONSE : IResponse
    {
        /// <summary>
        /// 风场ID
        /// </summary>
        public short nWindFileID { get; set; }
        /// <summary>
        /// 上传小批文件频率1Hz/10Hz
        /// </summary>
        public short nParamFreq { get; set; }
        /// <summary>
        /// 小批文件起始时间
        /// </summary>
        public uint lStartTime { get; set; }
        /// <summary>
        /// 小批文件结束时间
        /// </summary>
        public uint lEndTime { get; set; }
        /// <summary>
        /// 曲线通道个数，最大10
        /// </summary>
        public short nChannelNum { get; set; }
        /// <summary>
        /// 上传小批文件点数
        /// </summary>
        public short nChannelPointNum { get; set; }
        /// <summary>
        /// 趋势数据
        /// </summary>
        public List<PARAM_CHANNEM_POINT_INFO> stParamChannelPointInfo { get; set; }
        /// <summary>
        /// 读取消息
        /// </summary>
        /// <param name="reader">流</param>
        public void Read(BinaryReader reader)
        {
            // The fixed part is 16 bytes: two shorts, two uints, then two shorts. The last two
            // give the channel count and the points per channel, which drive the loops below.
            this.nWindFileID = reader.ReadInt16();
            this.nParamFreq = reader.ReadInt16();
            this.lStartTime = reader.ReadUInt32();
            this.lEndTime = reader.ReadUInt32();
            this.nChannelNum = reader.ReadInt16();
            this.nChannelPointNum = reader.ReadInt16();
            // A fresh list replaces any earlier one, so calling Read again does not append to old
            // data.
            this.stParamChannelPointInfo = new List<PARAM_CHANNEM_POINT_INFO>();
            // Each channel block is 4 bytes (channel number and reserved short) plus 4 bytes per
            // point. For example, 2 channels of 10 points take 16 + 2 × (4 + 40) = 104 bytes in
            // all. A zero or negative count reads no channels.
            for (int j = 0; j < nChannelNum; j++)
            {
                // Entries are parsed inline, not through PARAM_CHANNEM_POINT_INFO.Read, which
                // consumes only the two-byte channel number.
                PARAM_CHANNEM_POINT_INFO pinfo = new PARAM_CHANNEM_POINT_INFO();
                pinfo.nChannelNo = reader.ReadInt16();
                pinfo.nRsv = reader.ReadInt16();
                pinfo.alData = new List<uint>();
                // The same nChannelPointNum applies to every channel. A stream that ends early
                // makes ReadUInt32 throw EndOfStreamException, leaving this object partly filled.
                for (int i = 0; i < nChannelPointNum; i++)
                {
                    uint dat = reader.ReadUInt32();
                    pinfo.alData.Add(dat);
                }
                this.stParamChannelPointInfo.Add(pinfo);
            }
        }
    }

    /// <summary>
    /// 订阅通道趋势数据结构
    /// </summary>
    public class PARAM_CHANNEM_POINT_INFO : IResponse
    {
        /// <summary>
        /// 通道号
        /// </summary>
        public short nChannelNo { get; set; }
        /// <summary>
        /// 保留空间
        /// </summary>
        public short nRsv { get; set; }
        /// <summary>
        /// 订阅通道趋势数据
        /// </summary>
        public List<uint> alData { get; set; }
        /// <summary>
        /// 读取消息
        /// </summary>
        /// <param name="reader">流</param>
        public void Read(BinaryReader reader)
        {
            // Only the 2-byte channel number is read; nRsv and alData keep whatever they held.
            this.nChannelNo = reader.ReadInt16();
        }
    }

    /// <summary>
    /// 协议头
    /// </summary>
    public class MessageHeader : IRequest, IResponse
    {
        /// <summary>
        /// 协议标记
        /// </summary>
        public ushort Tag { get; set; }
        /// <summary>
        /// 协议长度
        /// </summary>
        public ushort Len { get; set; }
        /// <summary>
        /// Ack标记
        /// </summary>
        public byte AckFlag { get; set; }
        /// <summary>
        /// 发送序号
        /// </summary>
        public byte SendSeq { get; set; }
        /// <summary>
        /// 消息类型代码
        /// </summary>
        public ushort MsgType { get; set; }
        /// <summary>
        /// 识别码
        /// </summary>
        public uint IdentifyCode { get; set; }

        /// <summary>
        /// 消息头长度
        /// </summary>
        public static ushort HeaderSize
        {
            get
            {
                // 8 counts Tag, Len, AckFlag, SendSeq and MsgType (2+2+1+1+2) but not the 4-byte
                // IdentifyCode. So GetBuffer adds 4, and request Len values built from this come
                // out 4 less than the bytes Write emits.
                return 8;
            }
        }

        /// <summary>
        /// 消息头
        /// </summary>
        public MessageHeader()
        {
            // The fixed tag is the first field on the wire. Len, SendSeq, MsgType and IdentifyCode
            // stay 0 until the owning message sets them.
            this.Tag = 0xE99E;
            this.AckFlag = 0;
        }

        /// <summary>
        /// 写入消息
        /// </summary>
        /// <param name="writer">流</param>
        public void Write(BinaryWriter writer)
        {
            // Field order here, in Read and in GetBuffer must match: 12 bytes in all,
            // little-endian through BinaryWriter.
            writer.Write(Tag);
            writer.Write(Len);
            writer.Write(AckFlag);
            writer.Write(SendSeq);
            writer.Write(MsgType);
            writer.Write(IdentifyCode);
        }

        /// <summary>
        /// 读取消息
        /// </summary>
        /// <param name="reader">流</param>
        public void Read(BinaryReader reader)
        {
            // Reads the 12 bytes Write produces, in the same order. Tag is taken as read and not
            // compared with the constructor's value.
            this.Tag = reader.ReadUInt16();
            this.Len = reader.ReadUInt16();
            this.AckFlag = reader.ReadByte();
            this.SendSeq = reader.ReadByte();
            this.MsgType = reader.ReadUInt16();
            this.IdentifyCode = reader.ReadUInt32();
        }

        /// <summary>
        /// 获取缓冲区
        /// </summary>
        /// <returns></returns>
        public byte[] GetBuffer()
        {
            // 12 bytes: HeaderSize (8) plus 4 for IdentifyCode. BitConverter uses host byte order,
            // so this matches Write's little-endian output only on little-endian hosts.
            byte[] buffer = new byte[HeaderSize + 4];

            int offset = 0;
            byte[] bytes;

            bytes = BitConverter.GetBytes(this.Tag);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            bytes = BitConverter.GetBytes(this.Len);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            // Single bytes are wrapped in one-element arrays so every field goes through the same
            // copy-and-advance step.
            bytes = new byte[1] { this.AckFlag };
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            bytes = new byte[1] { this.SendSeq };
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            bytes = BitConverter.GetBytes(this.MsgType);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            bytes = BitConverter.GetBytes(this.IdentifyCode);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            return buffer;
        }
    }

    /// <summary>
    /// 应答丢失包（DTB_TYPE_SENDBIGDATA）
    /// </summary>
    public class SendBigDataResponse : MessageBase, IResponse
    {
        /// <summary>
        /// 成功
        /// </summary>
        public ushort Confirm { get; set; }
        /// <summary>
        /// 丢防包个数
        /// </summary>
        public ushort LostPacketNum { get; set; }

        /// <summary>
        /// 丢失包索引
        /// </summary>
        public ushort[] LostPacketIndex { get; set; }

        /// <summary>
        /// 读取消息
        /// </summary>
        /// <param name="reader">流</param>
        public void Read(BinaryReader reader)
        {
            // The header is read into the existing Header from MessageBase, so it must already
            // hold an instance. The 12 header bytes come before Confirm.
            base.Header.Read(reader);
            this.Confirm = reader.ReadUInt16();
            this.LostPacketNum = reader.ReadUInt16();
            // The array length comes from the count just read. A count of 0 gives an empty array,
            // and at most 65535 indices of 2 bytes each can be read.
            this.LostPacketIndex = new ushort[this.LostPacketNum];

            for (int i = 0; i < LostPacketNum; i++)
            {
                LostPacketIndex[i] = reader.ReadUInt16();
            }
        }
    }

    /// <summary>
    /// 应答全站风机状态
    /// </summary>
    public class InvComstsResponse : MessageBase, IResponse
    {
        /// <summary>
        /// 风机台数
        /// </summary>
        public int InvNum { get; set; }
        /// <summary>
        /// 风机状态信息
        /// </summary>
        public List<InvComSts> InvComStsList { get; set; }

        /// <summary>
        /// 读取消息
        /// </summary>
        /// <param name="reader">流</param>
        public void Read(BinaryReader reader)
        {
            // InvNum is a signed 32-bit count, so a negative value reads no entries.
            base.Header.Read(reader);
            this.InvNum = reader.ReadInt32();
            // A new list is made on each call, so repeated reads don't accumulate entries.
            this.InvComStsList = new List<InvComSts>();
            // Each entry is a fixed 4 bytes. For example, InvNum 3 means 12 header + 4 count + 12
            // = 28 bytes.
            for (int i = 0; i < InvNum; i++)
            {
                InvComSts comsts = new InvComSts();
                comsts.Read(reader);
                this.InvComStsList.Add(comsts);
            }
        }
    }

    /// <summary>
    /// 应答单个风机状态
    /// </summary>
    public class InvComSts : IResponse
    {
        /// <summary>
        /// 风机id
        /// </summary>
        public byte InvID { get; set; }
        /// <summary>
        /// 风机通讯状态
        /// </summary>
        public sbyte ComSts { get; set; }
        /// <summary>
        /// 板卡通讯状态
        /// </summary>
        public sbyte AdapterComSts { get; set; }
        /// <summary>
        /// 保留
        /// </summary>
        public sbyte Reserve { get; set; }

        /// <summary>
        /// 读取消息
        /// </summary>
        /// <param name="reader">流</param>
        public void Read(BinaryReader reader)
        {
            // Order matches the wire: one unsigned id byte, then three signed status bytes.
            this.InvID = reader.ReadByte();
            this.ComSts = reader.ReadSByte();
            this.AdapterComSts = reader.ReadSByte();
            this.Reserve = reader.ReadSByte();
        }
    }

    /// <summary>
    /// 设置风场列表应答
    /// </summary>
    class SELTEDOR_SET_WINDFIELDLIST_RESPONSE
    {

    }

    /// <summary>
    /// 月数据请求（DTB_TYPE_HIST_DATA_MONTH）
    /// </summary>
    public class HistDataMonthRequest : MessageBase, IRequest
    {
        /// <summary>
        /// 开始时间
        /// </summary>
        public int MinTime { get; set; }
        /// <summary>
        /// 结束时间
        /// </summary>
        public int MaxTime { get; set; }
        /// <summary>
        /// 参数小批数据点个数
        /// </summary>
        private byte paramNum;
        /// <summary>
        /// The setter is the only place Header.Len grows with the point count, so changing
        /// HistPointInfos alone leaves Len as it was.
        /// </summary>
        public byte ParamNum
        {
            get
            {
                return paramNum;
            }
            set
            {
                // Len is recomputed only when the value changes. Setting 0 on a fresh instance,
                // where paramNum already starts at 0, leaves the constructor's Header.Len.
                if (paramNum != value)
                {
                    paramNum = value;
                    // Len = 8 header + 4 MinTime + 4 MaxTime + 2 ProtocalVer + 1 ParamNum + 1 Rsv,
                    // plus one HistDataPointInfo.Length per point. For example, 3 points give 20 +
                    // 3 × Length. The ushort cast wraps if the sum exceeds 65535.
                    Header.Len = (ushort)(MessageHeader.HeaderSize + 4 + 4 + 1 + 2 + 1 + paramNum * HistDataPointInfo.Length);
                }
            }
        }
        /// <summary>
        /// 协议版本
        /// </summary>
        public ushort ProtocalVer { get; set; }
        /// <summary>
        /// 保留
        /// </summary>
        public byte Rsv { get; set; }
        /// <summary>
        /// 数据点组
        /// </summary>
        public List<HistDataPointInfo> HistPointInfos { get; set; }

        /// <summary>
        /// 实例化
        /// </summary>
        public HistDataMonthRequest()
        {
            // Object initializers run after this constructor, so a ParamNum set there recomputes
            // Header.Len.
            Header = new MessageHeader();
            Header.IdentifyCode = Identifier;
            Header.MsgType = (ushort)MessageType.HistDataMonthReq;
            // Base length with zero points is 8 + 12 = 20. Write emits 24 bytes for the same
            // message because the header's IdentifyCode isn't counted.
            Header.Len = (ushort)(MessageHeader.HeaderSize + 4 + 4 + 1 + 2 + 1);
        }

        /// <summary>
        /// 写入消息
        /// </summary>
        /// <param name="writer">流</param>
        public void Write(BinaryWriter writer)
        {
            // Body order is MinTime, MaxTime, ProtocalVer, ParamNum, Rsv, then one point per
            // ParamNum.
            Header.Write(writer);
            writer.Write(MinTime);
            writer.Write(MaxTime);
            writer.Write(ProtocalVer);
            writer.Write(ParamNum);
            writer.Write(Rsv);
            // The loop bound is paramNum, not the list count, so HistPointInfos must hold at least
            // that many entries. With ParamNum 0 the list is never touched and may be null.
            for (int i = 0; i < paramNum; i++)
            {
                // Each point writes itself onto the same writer through IRequest.Write, right
                // after Rsv.
                IRequest req = HistPointInfos[i];
                req.Write(writer);
            }
        }
    }

    /// <summary>
    /// 通用读取配置文件请求 (DTB_TYPE_GET_SERVER)
    /// </summary>
    public class GetServerConfigRequest : MessageBase, IRequest
    {
        /// <summary>
        /// 文件类型
        /// </summary>
        public int FileType { get; set; }

        /// <summary>
        /// 实例
        /// </summary>
        public GetServerConfigRequest()
        {
            Header = new MessageHeader();
            Header.IdentifyCode = Identifier;
            Header.MsgType = (ushort)MessageType.GetServerConfigVersionReq;
            // 8 header bytes plus the 4-byte FileType, while Write puts out 16 bytes in total.
            Header.Len = (ushort)(MessageHeader.HeaderSize + 4);
            FileType = 4; //风场配置文件
        }

        /// <summary>
        /// 写入消息
        /// </summary>
        /// <param name="writer">流</param>
        public void Write(BinaryWriter writer)
        {
            Header.Write(writer);
            // FileType goes out as a 4-byte little-endian int after the 12-byte header.
            writer.Write(FileType);
        }
    }

    /// <summary>
    /// 向缺陷审批单中设置角色响应
    /// </summary>
    class SELTEDOR_MAINTENANCE_SUBMIT_DATA_RESPONSE
    {

    }

    /// <summary>
    /// 向缺陷审批单中设置角色请求
    /// </summary>
    public class SELTEDOR_MAINTENANCE_SET_ROLE_REQUEST : IGetBuffer
    {
        /// <summary>
        /// 快速确认序列字段
        /// </summary>
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get; set; }
        /// <summary>
        /// 风场ID
        /// </summary>
        public short nWindFieldID { get; set; }
        /// <summary>
        /// 装置ID
        /// </summary>
        public short nConvID { get; set; }
        /// <summary>
        /// 维护单序列号
        /// </summary>
        public int lMaintenanceOrder { get; set; }
        /// <summary>
        /// 建造人员ID
        /// </summary>
        public int lBuildPersionID { get; set; }
        /// <summary>
        /// 现场责任工程师ID
        /// </summary>
        public int lScenePersionliableID { get; set; }
        /// <summary>
        /// 现场处理工程师ID
        /// </summary>
        public int lSceneHandlingPersionID { get; set; }
        /// <summary>
        /// 服务专家ID
        /// </summary>
        public int lServiceExpertID { get; set; }
        /// <summary>
        /// 研发责任工程师ID
        /// </summary>
        public int lRDPersionliableID { get; set; }
        /// <summary>
        /// 研发处理工程师ID
        /// </summary>
        public int lRDHandlingPersionID { get; set; }
        /// <summary>
        /// 维护确认审核人ID(网监)
        /// </summary>
        public int lQuestionAuditorID { get; set; }
        /// <summary>
        /// 执行人员所处的角色ID
        /// </summary>
        public sbyte cPracticeStayRoleID { get; set; }
        /// <summary>
        /// 保留
        /// </summary>
        public sbyte[] cRsv { get; set; }
        /// <summary>
        /// 获取缓冲区
        /// </summary>
        /// <returns>字节流</returns>
        public byte[] GetBuffer()
        {
            // 40 body bytes = 2 nWindFieldID + 2 nConvID + 8 × 4 for the int ids + 1 role + 3
            // reserved. They follow QUICKLYCONFIRM_INFO.ObjectSize bytes of confirm info.
            byte[] buffer = new byte[40 + QUICKLYCONFIRM_INFO.ObjectSize];

            int offset = 0;
            byte[] bytes;

            // stQuicklyConfirmInfo must be set before this call, and its bytes start the buffer.
            bytes = stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            bytes = BitConverter.GetBytes(this.nWindFieldID);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            bytes = BitConverter.GetBytes(this.nConvID);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            // Eight 4-byte ids follow in declaration order, from lMaintenanceOrder through
            // lQuestionAuditorID.
            bytes = BitConverter.GetBytes(this.lMaintenanceOrder);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            bytes = BitConverter.GetBytes(this.lBuildPersionID);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            bytes = BitConverter.GetBytes(this.lScenePersionliableID);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            bytes = BitConverter.GetBytes(this.lSceneHandlingPersionID);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            bytes = BitConverter.GetBytes(this.lServiceExpertID);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            bytes = BitConverter.GetBytes(this.lRDPersionliableID);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            bytes = BitConverter.GetBytes(this.lRDHandlingPersionID);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            bytes = BitConverter.GetBytes(this.lQuestionAuditorID);
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            // The role id is written as one byte, and the cast keeps the sbyte's bits, so -1
            // becomes 0xFF.
            bytes = new byte[1] { (byte)cPracticeStayRoleID };
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            // Three zero bytes close the block as reserved padding, so the final offset equals the
            // allocated length.
            bytes = new byte[3];
            Buffer.BlockCopy(bytes, 0, buffer, offset, bytes.Length);
            offset += bytes.Length;

            return buffer;
        }
    }
}
