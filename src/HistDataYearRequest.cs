/*
 * Builds a yearly history data request. It is made of a message header, a 12-byte body holding the
 * time range, version, point count and reserve byte, and then one HistDataPointInfo per point. The
 * constructor sets the header for an empty point list, ParamNum keeps Header.Len in step with the
 * point count, and Write emits the header, then the body, then the points.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class HistDataYearRequest : MessageBase,IRequest
    {
        private Byte paramNum;

        public Byte ParamNum
        {
            get
            {
                return paramNum;
            }
            set
            {
                // The length is updated only on a change. With paramNum left at 0 the length set
                // by the constructor stands.
                if (paramNum != value)
                {
                    paramNum = value;
                    // The body is 4+4+2+1+1 = 12 bytes before the points. With ParamNum 3, the
                    // length is HeaderSize + 12 + 3 * HistDataPointInfo.Length.
                    Header.Len = (UInt16)(MessageHeader.HeaderSize + 4 + 4 + 1 + 2 + 1 + paramNum * HistDataPointInfo.Length);
                }
            }
        }

        private Int32 minTime;

        /// <summary>
        /// 请求数据的最小时间
        /// </summary>
        public Int32 MinTime
        {
            get
            {
                return minTime;
            }
            set
            {
                minTime = value;
            }
        }

        private Int32 maxTime;

        /// <summary>
        /// 请求数据的最大时间
        /// </summary>
        public Int32 MaxTime
        {
            get
            {
                return maxTime;
            }
            set
            {
                maxTime = value;
            }
        }

        private UInt16 _protocalVer;
        public UInt16 ProtocalVer
        {
            get
            {
                return _protocalVer;
            }
            set
            {
                _protocalVer = value;
            }
        }

        private Byte _rsv;
        public Byte Rsv
        {
            get
            {
                return _rsv;
            }
            set
            {
                _rsv = value;
            }
        }

        private List<HistDataPointInfo> _histPointInfos;

        public List<HistDataPointInfo> HistPointInfos
        {
            get
            {
                return _histPointInfos;
            }
            set
            {
                _histPointInfos = value;
            }
        }


        public HistDataYearRequest()
        {
            // Header is assigned a fresh MessageHeader and given the Identifier, the message type
            // and a length for zero points.
            Header = new MessageHeader();
            Header.IdentifyCode = Identifier;
            Header.MsgType = (ushort)MessageType.HistDataYearReq;
            Header.Len = (UInt16)(MessageHeader.HeaderSize + 4 + 4 + 1 + 2 + 1);
        }

        public void Write(BinaryWriter writer)
        {
            Header.Write(writer);
            writer.Write(MinTime);
            writer.Write(MaxTime);
            writer.Write(ProtocalVer);
            writer.Write(ParamNum);
            writer.Write(Rsv);
            // The loop runs to ParamNum, not to the list size, so HistPointInfos must hold at
            // least ParamNum entries, and any entries past that are not written.
            for (int i = 0; i < paramNum; i++)
            {
                // Each entry writes itself through IRequest.Write, straight after the reserve
                // byte.
                IRequest pointInfo = HistPointInfos[i];
                pointInfo.Write(writer);

            }
        }
    }

   

}
