/*
 * Parses maintenance-related server replies from a BinaryReader into plain objects. One reply
 * reads WindFarmID, ConvID and an identify code, then a parameter image; the image's header gives
 * the length of the raw bytes that follow it. The other reply reads a header with record offsets,
 * a basic-info block, and then a series of sub-items. Each sub-item carries UTF-8 text and a list
 * of Int32 IDs, both sized by counts read just before them. Every Read consumes fields strictly in
 * wire order from the shared reader, so nested objects have to be read in the sequence their
 * parent calls them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

//'所有维护数据列表

namespace Zaltetec.Monitoring.Client
{
    //'所有维护数据列表查询响应结构体
    public class SELTEDOR_MAINTENANCE_GET_ALLPARAMS_DATA_RESPONSE:IResponse
    {
        private Int16 windFarmID = 0;
        public Int16 WindFarmID { get { return windFarmID; } set { windFarmID = value; } }
        private Int16 convID = 0;
        public Int16 ConvID { get { return convID; } set { convID = value; } }
        private Int32 identifyCode = 0;
        public Int32 IdentifyCode { get { return identifyCode; } set { identifyCode = value; } }
        private CldParamImageMsg cloudParamImageMsg = null;
        public CldParamImageMsg CloudParamImageMsg { get { return cloudParamImageMsg; } set { cloudParamImageMsg = value; } }

        public void Read(BinaryReader reader)
        {

            // These three fields take 2 + 2 + 4 = 8 bytes before the parameter image message
            // begins.
            WindFarmID = reader.ReadInt16();
            ConvID = reader.ReadInt16();
            IdentifyCode = reader.ReadInt32();

            CloudParamImageMsg = new CldParamImageMsg();
            CloudParamImageMsg.Read(reader);
          
        }
    }


    /// <summary>
    /// 参数图像对象
    /// </summary>
    public class CldParamImageMsg:IResponse
    {
        private CldParamImageMsgHeader cloudParamImageMsgHeadinfo = null;
        public CldParamImageMsgHeader CloudParamImageMsgHeadinfo { get { return cloudParamImageMsgHeadinfo; } set { cloudParamImageMsgHeadinfo = value; } }
        private byte[] data = null;
        public byte[] Data { get { return data; } set { data = value; } }
       

        public void Read(BinaryReader reader)
        {
            CloudParamImageMsgHeadinfo = new CldParamImageMsgHeader();
            CloudParamImageMsgHeadinfo.Read(reader);
            // A negative size is rejected before any bytes are read. A size of zero yields an
            // empty Data array, because the loop in ReadExactly never runs.
            if (CloudParamImageMsgHeadinfo.ImageMsgSize < 0)
            {
                throw new InvalidDataException("Invalid parameter image size.");
            }
            // The image bytes start directly after the 20-byte header of five Int32 values.
            Data = ReadExactly(reader, CloudParamImageMsgHeadinfo.ImageMsgSize);
        }

        /// <summary>
        /// Reads count bytes in chunks of at most 65536 and throws EndOfStreamException if the
        /// stream ends early, whereas a single ReadBytes would just return a short array. Example:
        /// count 150000 requests 65536, then 65536, then 18928.
        /// </summary>
        private static byte[] ReadExactly(BinaryReader reader, int count)
        {
            using (MemoryStream result = new MemoryStream())
            {
                int remaining = count;
                while (remaining > 0)
                {
                    int request = Math.Min(remaining, 65536);
                    byte[] chunk = reader.ReadBytes(request);
                    if (chunk.Length < request)
                    {
                        throw new EndOfStreamException();
                    }
                    result.Write(chunk, 0, chunk.Length);
                    remaining -= chunk.Length;
                }
                // ToArray returns only the bytes written, so the result length equals count.
                return result.ToArray();
            }
        }
    }
    /// <summary>
    ///参数图写入
    /// </summary>
    public class CldParamImageMsgHeader:IResponse
    {
        private Int32 imageMsgSize=0;
        public Int32 ImageMsgSize { get { return imageMsgSize; } set { imageMsgSize = value; } }
        private Int32 headInfoSize = 0;
        public Int32 HeadInfoSize { get { return headInfoSize; } set { headInfoSize = value; } }
        private Int32 deviceModel =0;
        public Int32 DeviceModel { get { return deviceModel; } set { deviceModel = value; } }
        private Int32 mntrProtocal=0;
        public Int32 MntrProtocal { get { return mntrProtocal; } set { mntrProtocal = value; } }
        private Int32 time = 0;
        public Int32 Time { get { return time; } set { time = value; } }


        public void Read(BinaryReader reader)
        {

            // BinaryReader reads each Int32 as 4 little-endian bytes. The header occupies exactly
            // 20 bytes, and the image data begins right after Time whatever HeadInfoSize holds.
            ImageMsgSize = reader.ReadInt32();
            HeadInfoSize = reader.ReadInt32();
            DeviceModel = reader.ReadInt32();
            MntrProtocal = reader.ReadInt32();
            Time = reader.ReadInt32();
        }
    }   

    /// <summary>
    ///创建数据头
    /// </summary>
    public class CldMaitainHeader:IResponse
    {
        private Int32 mainTenanceSize=0;
        public Int32 MainTenanceSize { get { return mainTenanceSize; } set { mainTenanceSize = value; } }
        private Int32 headInfoSize = 0;
        public Int32 HeadInfoSize { get { return headInfoSize; } set { headInfoSize = value; } }
        public int RecordNum;
        public List<int> RecordOffsets;


        public void Read(BinaryReader reader)
        {
            MainTenanceSize = reader.ReadInt32();
            HeadInfoSize = reader.ReadInt32();
            RecordNum = reader.ReadInt32();
            RecordOffsets = new List<int>();
            // RecordNum sets how many Int32 offsets follow; RecordNum 3 reads 12 bytes, and zero
            // or a negative value reads none. The offsets are only stored, and reading continues
            // sequentially after them.
            for (int i = 0; i < RecordNum; i++)
            {
                int offset=reader.ReadInt32();
                RecordOffsets.Add(offset);
            }
            
        }
    }
    /// <summary>
    /// 创建数据基本信息
    /// </summary>
    public class CldMaintainBasicInfo:IResponse
    {
        public Int16 nWindFieldID;
        public Int16 nConvID;
        public Int32 lMaintenanceOrder;
        public Int32 lDeviceIntallTime;
        public Int32 lCreatTime;
        public sbyte cState;
        public byte[] cRsc;

        public void Read(BinaryReader reader)
        {

            // The block is 2 + 2 + 4 + 4 + 4 + 1 + 3 = 20 bytes. The final 3 bytes are kept raw in
            // cRsc.
            nWindFieldID = reader.ReadInt16();
            nConvID = reader.ReadInt16();
            lMaintenanceOrder = reader.ReadInt32();
            lDeviceIntallTime = reader.ReadInt32();
            lCreatTime = reader.ReadInt32();
            cState = reader.ReadSByte();
            cRsc = reader.ReadBytes(3);
        }
    }
    //维护子体格式
    public class CldMaintainSubItem : IResponse
    {
        private int lRelatedNumber_;

        public int lRelatedNumber
        {
            get { return lRelatedNumber_; }
            set { lRelatedNumber_ = value; }
        }
        private int lSubmitTime_;

        public int lSubmitTime
        {
            get { return lSubmitTime_; }
            set { lSubmitTime_ = value; }
        }
        private int lSubmitPersionID_;

        public int lSubmitPersionID
        {
            get { return lSubmitPersionID_; }
            set { lSubmitPersionID_ = value; }
        }
        private sbyte cRoleID_;

        public sbyte cRoleID
        {
            get { return cRoleID_; }
            set { cRoleID_ = value; }
        }
        private byte[] cRsv_;

        public byte[] cRsv
        {
            get { return cRsv_; }
            set { cRsv_ = value; }
        }
        private int lFaultTime_;

        public int lFaultTime
        {
            get { return lFaultTime_; }
            set { lFaultTime_ = value; }
        }
        private sbyte cEventlogStae_;

        public sbyte cEventlogStae
        {
            get { return cEventlogStae_; }
            set { cEventlogStae_ = value; }
        }
        private sbyte cFaultOscState_;

        public sbyte cFaultOscState
        {
            get { return cFaultOscState_; }
            set { cFaultOscState_ = value; }
        }
        private sbyte cAppendixState_;

        public sbyte cAppendixState
        {
            get { return cAppendixState_; }
            set { cAppendixState_ = value; }
        }
        private sbyte cParamImageState_;

        public sbyte cParamImageState
        {
            get { return cParamImageState_; }
            set { cParamImageState_ = value; }
        }
        private sbyte cSubmitType_;

        public sbyte cSubmitType
        {
            get { return cSubmitType_; }
            set { cSubmitType_ = value; }
        }
        private sbyte cResultState_;

        public sbyte cResultState
        {
            get { return cResultState_; }
            set { cResultState_ = value; }
        }
        private short nDescriptionSize_;

        public short nDescriptionSize
        {
            get { return nDescriptionSize_; }
            set { nDescriptionSize_ = value; }
        }
        private short nSolutionSize_;

        public short nSolutionSize
        {
            get { return nSolutionSize_; }
            set { nSolutionSize_ = value; }
        }
        private short nNoticeInfoSize_;

        public short nNoticeInfoSize
        {
            get { return nNoticeInfoSize_; }
            set { nNoticeInfoSize_ = value; }
        }
        // '维护描述
        private string strDescription;

        public string StrDescription
        {
            get { return strDescription; }
            set { strDescription = value; }
        }
        // '维护方案
        private string strSolution;

        public string StrSolution
        {
            get { return strSolution; }
            set { strSolution = value; }
        }
        // '相关人员列表
        private List<int> noticeInfoList;

        public List<int> NoticeInfoList
        {
            get { return noticeInfoList; }
            set { noticeInfoList = value; }
        }



        /// <summary>
        /// The fixed part is 32 bytes: three Int32 values, one sbyte, 3 raw bytes, another Int32,
        /// six sbytes and three Int16 sizes. The text and notice list follow it in that order.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            lRelatedNumber = reader.ReadInt32();
            lSubmitTime = reader.ReadInt32();
            lSubmitPersionID = reader.ReadInt32();
            cRoleID = reader.ReadSByte();
            cRsv = reader.ReadBytes(3);
            lFaultTime = reader.ReadInt32();
            cEventlogStae = reader.ReadSByte();
            cFaultOscState = reader.ReadSByte();
            cAppendixState = reader.ReadSByte();
            cParamImageState = reader.ReadSByte();
            cSubmitType = reader.ReadSByte();
            cResultState = reader.ReadSByte();
            nDescriptionSize = reader.ReadInt16();
            nSolutionSize = reader.ReadInt16();
            nNoticeInfoSize = reader.ReadInt16();

            // The Int16 sizes are byte counts. A negative value makes ReadBytes throw
            // ArgumentOutOfRangeException, and zero gives an empty string.
            byte[] array = reader.ReadBytes(nDescriptionSize);
            string temp = Encoding.UTF8.GetString(array);
            // Every NUL character is removed, wherever it appears in the decoded text, not only at
            // the end.
            StrDescription = temp.Replace("\0", "");
            array = reader.ReadBytes(nSolutionSize);
            temp = Encoding.UTF8.GetString(array);
            StrSolution = temp.Replace("\0", "");

            NoticeInfoList = new List<int>();
            // nNoticeInfoSize is a byte count divided by 4 with integer division. For example, 12
            // reads three IDs and 10 reads two.
            for (int i = 0; i < nNoticeInfoSize / 4; i++)
            {
                int nNoticeInfo = reader.ReadInt32();
                NoticeInfoList.Add(nNoticeInfo);
            }
        }

    }
    /// <summary>
    /// '所有维护数据列表查询响应结构体
    /// </summary>
    public class SELTEDOR_MAINTENANCE_GET_DATA_RESPONSE : IResponse
    {
        private CldMaitainHeader header;

        public CldMaitainHeader Header
        {
            get { return header; }
            set { header = value; }
        }
        private CldMaintainBasicInfo basicInfo;

        public CldMaintainBasicInfo BasicInfo
        {
            get { return basicInfo; }
            set { basicInfo = value; }
        }
        private List<CldMaintainSubItem> items;

        public List<CldMaintainSubItem> Items
        {
            get { return items; }
            set { items = value; }
        }



        public void Read(BinaryReader reader)
        {
            // The header must be read first because its RecordNum sets how many sub-items follow
            // the basic info.
            Header = new CldMaitainHeader();
            Header.Read(reader);
            BasicInfo = new CldMaintainBasicInfo();
            BasicInfo.Read(reader);
            Items = new List<CldMaintainSubItem>();
            // The loop runs RecordNum - 1 times, so RecordNum 3 reads two sub-items, and RecordNum
            // 0 or 1 reads none.
            for (int i = 0; i <Header.RecordNum-1; i++)
            {
                CldMaintainSubItem item = new CldMaintainSubItem();
                item.Read(reader);
                Items.Add(item);
            }
        }
    }
}
