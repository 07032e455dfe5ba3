using System;
using System.Collections.Generic;
using System.IO;


namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// Protocal：SELTEDOR_GET_HISTDATA_DAY_REQ=21, Request
    /// key1: 机组key
    /// key2: 测点key
    /// </summary>
    public class HistDataDayRequest : MessageBase, IRequest
    {
        #region Member
        /// <summary>
        /// 本次参数个数
        /// </summary>
        byte paramNum = 0;

        /// <summary>
        /// 起始时标
        /// </summary>
        Int32 lMinTime_;
        /// <summary>
        /// Time bound of the query, sent as a 32-bit signed value.
        /// </summary>
        public Int32 MinTime
        {
            get { return lMinTime_; }
            set { lMinTime_ = value; }
        }

        /// <summary>
        /// 截止时标
        /// </summary>
        Int32 lMaxTime_;
        public Int32 MaxTime
        {
            get { return lMaxTime_; }
            set { lMaxTime_ = value; }
        }
        /// <summary>
        /// 测点个数
        /// </summary>
        public byte ParamNum
        {
            get { return paramNum; }
            // Header.Len is recomputed only when the value actually changes. With the default of 0
            // the length set by the constructor stands.
            set
            {
                if (paramNum != value)
                {
                    paramNum = value;
                    // Fixed part: 4 (MinTime) + 4 (MaxTime) + 1 + 2 + 1 (ParamNum, ProtocalVer,
                    // Rsv) = 12 bytes, plus one HistDataPointInfo per point. For example, with 3
                    // points: HeaderSize + 12 + 3 × HistDataPointInfo.Length.
                    Header.Len = (UInt16)(MessageHeader.HeaderSize + 4 + 4 + 1 + 2 + 1 +
                        paramNum * HistDataPointInfo.Length);
                }
            }
        }

        /// <summary>
        /// 传输协议版本号
        /// </summary>
        UInt16 usProtocalVer_;
        public UInt16 ProtocalVer
        {
            get { return usProtocalVer_; }
            set { usProtocalVer_ = value; }
        }
        /// <summary>
        /// 保留
        /// </summary>
        byte Rsv_;
        public byte Rsv
        {
            get { return Rsv_; }
            set { Rsv_ = value; }
        }
        List<HistDataPointInfo> stHistDataPointInfos;
        public List<HistDataPointInfo> HistPointInfos{
            get{return stHistDataPointInfos;}
            set 
            {
                stHistDataPointInfos = value;
            }
        }
        #endregion

        #region Function
        public HistDataDayRequest() :base()
        {
            // A new header with its own identifier is set here, and the message type is set on it.
            this.Header = new MessageHeader();
            this.Header.IdentifyCode = Identifier;
            this.Header.MsgType = (ushort)MessageType.HistDataDayReq;
            this.Header.Len = (UInt16)(MessageHeader.HeaderSize + 4 + 4 + 1 + 2 + 1);
        }

        public void Write(BinaryWriter writer)
        {
            Header.Write(writer);
            writer.Write(this.MinTime);
            writer.Write(this.MaxTime);
            writer.Write(this.ProtocalVer);
            writer.Write(this.ParamNum);
            writer.Write(this.Rsv);

            // Writes ParamNum entries, not HistPointInfos.Count. The list must hold at least that
            // many non-null entries.
            for (int i = 0; i < paramNum; i++)
            {
                IRequest pointInfo = HistPointInfos[i];
                pointInfo.Write(writer);
            }

        }
        #endregion
    }
}
