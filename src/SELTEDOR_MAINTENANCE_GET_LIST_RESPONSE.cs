/*
 * Handles the maintenance-list exchange. The list response reads four 16-bit header values and
 * then RecordNum CldMaintainRecord entries. Each entry has a fixed layout of 2+2+4+4 + 4*1 + 32 +
 * 9*4 = 84 bytes. A separate event-log request serializes a confirmation-info block followed by 24
 * bytes of filter fields, using BitConverter and block copies at a running offset. All parsing is
 * positional, so fields must be read in exactly the order shown.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// The header is 8 bytes (record count, record size, result, reserved), followed by the
    /// records.
    /// </summary>
    public class SELTEDOR_MAINTENANCE_GET_LIST_RESPONSE : IResponse
    {
        private UInt16 recordNum;
        private UInt16 recordSize;
        private Int16 result;
        private Int16 rsv;
        private List<CldMaintainRecord> records;

        public ushort RecordNum { get => recordNum; set => recordNum = value; }
        public ushort RecordSize { get => recordSize; set => recordSize = value; }
        public short Result { get => result; set => result = value; }
        public short Rsv { get => rsv; set => rsv = value; }
        public List<CldMaintainRecord> Records { get => records; set => records = value; }

        public void Read(BinaryReader reader)
        {
            RecordNum = reader.ReadUInt16();
            RecordSize = reader.ReadUInt16();
            Result = reader.ReadInt16();
            Rsv = reader.ReadInt16();

            // A new list is built on every Read. RecordSize plays no part in positioning, so the
            // stream advances by exactly the 84 bytes CldMaintainRecord.Read consumes per record;
            // a layout change there shifts every later record.
            Records = new List<CldMaintainRecord>();
            for (int i = 0; i < this.RecordNum; i++)
            {
                CldMaintainRecord pCldMaintainRecord = new CldMaintainRecord();
                pCldMaintainRecord.Read(reader);
                this.Records.Add(pCldMaintainRecord);
            }
        }
    }

    /// <summary>
    /// One maintenance record, read field by field in a fixed order with no length prefix.
    /// </summary>
    public class CldMaintainRecord : IResponse
    {
        private Int16 windFieldID;
        private Int16 convID;
        private Int32 maintenanceOrder;
        private Int32 creatTime;
        private SByte rsv;
        private SByte state;
        private SByte questionType;
        private SByte roleID;
        private String problemAbstract;
        private Int32 buildPersionID;
        private Int32 scenePersionliableID;
        private Int32 sceneHandlingPersionID;
        private Int32 serviceExpertID;
        private Int32 rdPersionliableID;
        private Int32 rdHandlingPersionID;
        private Int32 questionAuditorID;
        private Int32 practiceStayPersionID;
        private Int32 lastSubmitTime;
        
        public short nWindFieldID { get => windFieldID; set => windFieldID = value; }
        public short nConvID { get => convID; set => convID = value; }
        public int lMaintenanceOrder { get => maintenanceOrder; set => maintenanceOrder = value; }
        public int lCreatTime { get => creatTime; set => creatTime = value; }
        public sbyte cRsv { get => rsv; set => rsv = value; }
        public sbyte cState { get => state; set => state = value; }
        public sbyte cQuestionType { get => questionType; set => questionType = value; }
        public sbyte cRoleID { get => roleID; set => roleID = value; }
        public string cProblemAbstract { get => problemAbstract; set => problemAbstract = value; }
        public int lBuildPersionID { get => buildPersionID; set => buildPersionID = value; }
        public int lScenePersionliableID { get => scenePersionliableID; set => scenePersionliableID = value; }
        public int lSceneHandlingPersionID { get => sceneHandlingPersionID; set => sceneHandlingPersionID = value; }
        public int lServiceExpertID { get => serviceExpertID; set => serviceExpertID = value; }
        public int lRDPersionliableID { get => rdPersionliableID; set => rdPersionliableID = value; }
        public int lRDHandlingPersionID { get => rdHandlingPersionID; set => rdHandlingPersionID = value; }
        public int lQuestionAuditorID { get => questionAuditorID; set => questionAuditorID = value; }
        public int lPracticeStayPersionID { get => practiceStayPersionID; set => practiceStayPersionID = value; }
        public int lLastSubmitTime { get => lastSubmitTime; set => lastSubmitTime = value; }

        public void Read(BinaryReader reader)
        {
            nWindFieldID = reader.ReadInt16();
            nConvID = reader.ReadInt16();
            lMaintenanceOrder = reader.ReadInt32();
            lCreatTime = reader.ReadInt32();
            cRsv = reader.ReadSByte();
            cState = reader.ReadSByte();
            cQuestionType = reader.ReadSByte();
            cRoleID = reader.ReadSByte();
            // The abstract is a fixed 32-byte field decoded as UTF-8, and every NUL character is
            // then removed, not just trailing ones. For example, "ab" followed by 30 zero bytes
            // gives "ab". If the stream ends early, ReadBytes returns fewer bytes, and the next
            // ReadInt32 throws EndOfStreamException.
            byte[] problemAbstractBytes = reader.ReadBytes(32);
            string str = System.Text.Encoding.UTF8.GetString(problemAbstractBytes);
            cProblemAbstract = str.Replace("\0", "");
            // Nine Int32 fields follow, taking 36 bytes and completing the 84-byte record.
            lBuildPersionID = reader.ReadInt32();
            lScenePersionliableID = reader.ReadInt32();
            lSceneHandlingPersionID = reader.ReadInt32();
            lServiceExpertID = reader.ReadInt32();
            lRDPersionliableID = reader.ReadInt32();
            lRDHandlingPersionID = reader.ReadInt32();
            lQuestionAuditorID = reader.ReadInt32();
            lPracticeStayPersionID = reader.ReadInt32();
            lLastSubmitTime = reader.ReadInt32();
        }
    }

    /// <summary>
    /// Event-log query request. Its buffer is the confirmation block followed by the filter fields,
    /// in the order GetBuffer copies them.
    /// </summary>
    public class SELTEDOR_MAINTENANCE_GET_EVENLOG_REQUEST : IGetBuffer
    {
        private QUICKLYCONFIRM_INFO quicklyConfirmInfo;
        private Int16 windFarmID;
        private Int16 convID;
        private Int32 identifyCode;
        private Int32 startTime;
        private Int32 endTime;
        private Int16 eventCode;
        private Byte eventType;
        private Byte eventState;
        private Int16 invFrom;
        private Byte devFrom;
        private Byte rsv;

        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get => quicklyConfirmInfo; set => quicklyConfirmInfo = value; }
        public short WindFarmID { get => windFarmID; set => windFarmID = value; }
        public short ConvID { get => convID; set => convID = value; }
        public int IdentifyCode { get => identifyCode; set => identifyCode = value; }
        public int StartTime { get => startTime; set => startTime = value; }
        public int EndTime { get => endTime; set => endTime = value; }
        public short EventCode { get => eventCode; set => eventCode = value; }
        public byte EventType { get => eventType; set => eventType = value; }
        public byte EventState { get => eventState; set => eventState = value; }
        public short InvFrom { get => invFrom; set => invFrom = value; }
        public byte DevFrom { get => devFrom; set => devFrom = value; }
        public byte Rsv { get => rsv; set => rsv = value; }

        /// <summary>
        /// Both time bounds default to -1 and every other numeric field to 0. The confirmation
        /// block is not set here.
        /// </summary>
        public SELTEDOR_MAINTENANCE_GET_EVENLOG_REQUEST()
        {
            WindFarmID = 0;
            ConvID = 0;
            IdentifyCode = 0;
            StartTime = -1;
            EndTime = -1;
            EventCode = 0;
            EventType = 0;
            EventState = 0;
            InvFrom = 0;
            DevFrom = 0;
            Rsv = 0;
        }

        public byte[] GetBuffer()
        {
            // 24 = 2 + 2 + 4 + 4 + 4 + 2 + 1 + 1 + 2 + 1 + 1, the sizes of the fields written
            // below.
            byte[] retArray = new byte[24 + QUICKLYCONFIRM_INFO.ObjectSize];
            int offset = 0;
            byte[] data;

            // The confirmation block comes first. All later offsets assume it returns exactly
            // QUICKLYCONFIRM_INFO.ObjectSize bytes, and a longer block makes a later BlockCopy
            // throw ArgumentException.
            data = stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;

            data = BitConverter.GetBytes(WindFarmID);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;

            data = BitConverter.GetBytes(ConvID);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;

            data = BitConverter.GetBytes(IdentifyCode);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;

            data = BitConverter.GetBytes(StartTime);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;

            data = BitConverter.GetBytes(EndTime);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;

            data = BitConverter.GetBytes(EventCode);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;

            // Single bytes are wrapped in one-element arrays so each takes exactly one byte.
            // Passing a byte to BitConverter.GetBytes would widen it to a larger integer overload.
            data = new byte[] { EventType };
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;

            data = new byte[] { EventState };
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;

            data = BitConverter.GetBytes(InvFrom);
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;

            data = new byte[] { DevFrom };
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;

            data = new byte[] { Rsv };
            Buffer.BlockCopy(data, 0, retArray, offset, data.Length);
            offset += data.Length;

            // After the last copy, offset equals 24 + ObjectSize, the full array length.
            return retArray;
        }
    }
}
