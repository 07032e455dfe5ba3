/*
 * Parses two replies, neither with a message header. The fault-wave list reply reads an 8-byte
 * block of farm ID, record count, record size and result, then unRecordNum WAVE_RECORD entries.
 * The all-parameter reply reads a farm ID and a reserved word, lets ALLPARAM_RECORD.Read consume
 * its own part, then reads as many data bytes as that record's nAllParamSize gives.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{

    /// <summary>
    /// 获取故障录波列表响应
    /// </summary>
  public    class SELTEDOR_GET_FAULTOSC_LIST_RESPONSE :IResponse
    {
        private Int16 _nWindFieldID;//风场ID
       private UInt16 _unRecordNum; //记录条数
       private UInt16 _unRecordSize;//记录大小
       private Int16 _nRecordResult; //查询结果
        private System.Collections.Generic.List<WAVE_RECORD> _astRecord;//记录内容数组

       public Int16 nWindFieldID
       {
           get { return _nWindFieldID; }
           set { _nWindFieldID = value; }
       }

       public UInt16 unRecordNum
       {
           get { return _unRecordNum; }
           set { _unRecordNum = value; }
       }

       public UInt16 unRecordSize
       {
           get { return _unRecordSize; }
           set { _unRecordSize = value; }
       }

       public Int16 nRecordResult
       {
           get { return _nRecordResult; }
           set { _nRecordResult = value; }
       }

       public System.Collections.Generic.List<WAVE_RECORD> astRecord
       {
           get { return _astRecord; }
           set { _astRecord = value; }
       }

        #region IResponse 成员

        public void Read(BinaryReader reader)
        {
            nWindFieldID = reader.ReadInt16();
            unRecordNum = reader.ReadUInt16();
            // Stored for the caller only; the loop below steps by what WAVE_RECORD.Read consumes.
            unRecordSize = reader.ReadUInt16();
            nRecordResult = reader.ReadInt16();
            // Each Read creates a new list. unRecordNum is unsigned, so 0 gives an empty list and
            // at most 65535 records are read.
            astRecord=new System.Collections.Generic.List<WAVE_RECORD>();
            for (int i = 0; i < unRecordNum; i++)
            {
                WAVE_RECORD stRecord = new WAVE_RECORD();
                // Each record consumes 16 bytes, so a mismatch with the sender's record size
                // misaligns every following record.
                stRecord.Read(reader);
                astRecord.Add(stRecord);

            }
            


        }

        #endregion
    }
    /// <summary>
    /// 故障录波记录
    /// </summary>
    public class WAVE_RECORD
    {

        /// <summary>
        /// 录波文件类型
        /// </summary>
        public sbyte cOscFileType;
        private Int32 _lFaultTime; //故障时间
        private Int32 _lWaveSize;//录波文件大小
        private sbyte _cDevFrom;//装置来源
        private Int16 _nConvFrom;//转换器来源

        private Int32 _ulFileIdentifyCode; //文件唯一识别码
        public Int32 lFaultTime
        {
            get { return _lFaultTime; }
            set { _lFaultTime = value; }
        }

        public Int32 lWaveSize
        {
            get { return _lWaveSize; }
            set { _lWaveSize = value; }
        }

        public sbyte cDevFrom
        {
            get { return _cDevFrom; }
            set { _cDevFrom = value; }
        }

        public short nConvFrom
        {
            get { return _nConvFrom; }
            set { _nConvFrom = value; }
        }

        public Int32 ulFileIdentifyCode
        {
            get { return _ulFileIdentifyCode; }
            set { _ulFileIdentifyCode = value; }
        }

        /// <summary>
        /// Field order on the wire is time, size, device, file type, converter, identifier:
        /// 4+4+1+1+2+4 = 16 bytes.
        /// </summary>
        public void Read(BinaryReader reader)
        {

            lFaultTime = reader.ReadInt32();
            lWaveSize = reader.ReadInt32();
            cDevFrom = reader.ReadSByte();
                // cOscFileType is declared first in the class but sits fourth on the wire, right
                // after cDevFrom; reading these two in the other order would swap their values.
                cOscFileType = reader.ReadSByte(); 
            nConvFrom = reader.ReadInt16();
            // Read as a signed Int32, so an identifier with its top bit set comes out negative.
            ulFileIdentifyCode = reader.ReadInt32();
            
            
        }
    }


    /// <summary>
    /// 获取转换器配置参数

    /// </summary>
    public class SELTEDOR_GET_CONV_ALLPARAM_RESPONSE : IResponse
    {
        public Int16 nWindFieldID;//风场ID
        public Int16 nRsv; //保留字段
        public ALLPARAM_RECORD stAllParamRecord; //参数准备记录头
        /// <summary>
        /// Null until Read runs; its length comes from stAllParamRecord.nAllParamSize.
        /// </summary>
        public byte[] acAllParamData; //参数记录数据




        #region IResponse 成员

        public void Read(BinaryReader reader)
        {

            

            nWindFieldID = reader.ReadInt16();
            nRsv = reader.ReadInt16();  
            stAllParamRecord = new ALLPARAM_RECORD();
            // Must run before the data read, because nAllParamSize from this record sets how many
            // bytes follow.
            stAllParamRecord.Read(reader);
            // If the stream ends early the array is shorter than nAllParamSize, and a negative
            // size makes ReadBytes throw ArgumentOutOfRangeException.
            acAllParamData = reader.ReadBytes(stAllParamRecord.nAllParamSize);


        }

        #endregion
    }
}
