/*
 * Decodes an event-log reply. SELTEDOR_GET_EVENLOG_RESPONSE reads its header, then hands the same
 * reader to EVENT_RECORD.Read once per record, so entries are consumed back to back.
 * EVENT_RECORD.Read reads its fixed fields in wire order. It splits one packed byte and one packed
 * 32-bit word into separate properties through masks and shifts.
 */
using System;
using System.Collections.Generic;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// An 8-byte header followed by unRecordNum event records of 20 bytes each. unRecordSize is
    /// read but not used to step between records.
    /// </summary>
    public class SELTEDOR_GET_EVENLOG_RESPONSE : IResponse
    {
        private Int16 _nWindFieldID;
        public Int16 nWindFieldID
        {
            get { return _nWindFieldID; }
            set { _nWindFieldID = value; }
        }

        private UInt16 _unRecordNum;
        public UInt16 unRecordNum
        {
            get { return _unRecordNum; }
            set { _unRecordNum = value; }
        }

        private UInt16 _unRecordSize;
        public UInt16 unRecordSize
        {
            get { return _unRecordSize; }
            set { _unRecordSize = value; }
        }

        private Int16 _nRecordResult;
        public Int16 nRecordResult
        {
            get { return _nRecordResult; }
            set { _nRecordResult = value; }
        }

        /// <summary>
        /// Null until Read runs; Read replaces it with a new list each time.
        /// </summary>
        private List<EVENT_RECORD> _astRecord = null;
        public List<EVENT_RECORD> astRecord
        {
            get { return _astRecord; }
            set { _astRecord = value; }
        }

        /// <summary>
        /// The loop count comes only from unRecordNum. nRecordResult is stored but does not stop
        /// the loop, so a failing reply with a nonzero count is still parsed. A zero count leaves
        /// an empty list rather than null.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            nWindFieldID = reader.ReadInt16();
            unRecordNum = reader.ReadUInt16();
            unRecordSize = reader.ReadUInt16();
            nRecordResult = reader.ReadInt16();
            this.astRecord = new List<EVENT_RECORD>();
            for (int i = 0; i < unRecordNum; i++)
            {
                EVENT_RECORD tmpRecord = new EVENT_RECORD();
                tmpRecord.Read(reader);
                this.astRecord.Add(tmpRecord);
            }
        }
    }

    /// <summary>
    /// One 20-byte event entry. One of its bytes and one UInt32 are unpacked into bit fields.
    /// </summary>
    public class EVENT_RECORD
    {
        private Int32 _lEventEndTime;
        public Int32 lEventEndTime
        {
            get { return _lEventEndTime; }
            set { _lEventEndTime = value; }
        }

        private Int16 _nRepeatNum;
        public Int16 nRepeatNum
        {
            get { return _nRepeatNum; }
            set { _nRepeatNum = value; }
        }

        private Int16 _nConvFrom;
        public Int16 nConvFrom
        {
            get { return _nConvFrom; }
            set { _nConvFrom = value; }
        }

        private byte _ucVisualState;
        public byte ucVisualState
        {
            get { return _ucVisualState; }
            set { _ucVisualState = value; }
        }

        private byte _ucRsv;
        public byte ucRsv
        {
            get { return _ucRsv; }
            set { _ucRsv = value; }
        }

        private byte _cDevFrom;
        public byte cDevFrom
        {
            get { return _cDevFrom; }
            set { _cDevFrom = value; }
        }

        private Int16 _nConvIndex;
        public Int16 nConvIndex
        {
            get { return _nConvIndex; }
            set { _nConvIndex = value; }
        }

        private Int32 _lEventTime;
        public Int32 lEventTime
        {
            get { return _lEventTime; }
            set { _lEventTime = value; }
        }

        private UInt32 _ulAll;
        public UInt32 ulAll
        {
            get { return _ulAll; }
            set { _ulAll = value; }
        }

        private Int16 _nEventCode;
        public Int16 nEventCode
        {
            get { return _nEventCode; }
            set { _nEventCode = value; }
        }

        private Int16 _nPowerStage;
        public Int16 nPowerStage
        {
            get { return _nPowerStage; }
            set { _nPowerStage = value; }
        }

        private byte _ucEventType;
        public byte ucEventType
        {
            get { return _ucEventType; }
            set { _ucEventType = value; }
        }

        private UInt16 _ulRsv1;
        public UInt16 ulRsv1
        {
            get { return _ulRsv1; }
            set { _ulRsv1 = value; }
        }

        private byte _ucEventStatus;
        public byte ucEventStatus
        {
            get { return _ucEventStatus; }
            set { _ucEventStatus = value; }
        }

        private UInt16 _ulRsv;
        public UInt16 ulRsv
        {
            get { return _ulRsv; }
            set { _ulRsv = value; }
        }

        public void Read(BinaryReader reader)
        {
            // The reading order is the wire order; moving any line would shift every later field.
            this.lEventEndTime = reader.ReadInt32();
            this.nRepeatNum = reader.ReadInt16();
            this.nConvFrom = reader.ReadInt16();
            // Bit 0 of this byte becomes ucVisualState and bits 1-7 become ucRsv. For 0x05, that
            // gives ucVisualState = 1 and ucRsv = 2.
            Byte UcVisualStateAndRsv = reader.ReadByte();
            this.ucVisualState = (Byte)(UcVisualStateAndRsv & 0x01);
            this.ucRsv = (Byte)((UcVisualStateAndRsv & 0xFE) >> 1);
            this.cDevFrom = reader.ReadByte();
            this.nConvIndex = reader.ReadInt16();
            this.lEventTime = reader.ReadInt32();

            // The raw word is kept in ulAll and then split: bits 0-11 event code, 12-15 power
            // stage, 16-18 event type, 19-21 reserved, 22-23 status, 24-31 reserved. For
            // 0x00453ABC this yields nEventCode 0xABC (2748), nPowerStage 3, ucEventType 5, ulRsv1
            // 0, ucEventStatus 1 and ulRsv 0.
            this.ulAll = reader.ReadUInt32();
            // Masking to 12 bits keeps the value within 0..4095, so the Int16 cast never goes
            // negative.
            this.nEventCode = (Int16)(ulAll & 0x00000FFF);//低12位
            this.nPowerStage = (Int16)((ulAll & 0x0000F000) >> 12);//4位
            this.ucEventType = (Byte)((ulAll & 0x00070000) >> 16);//3位
            this.ulRsv1 = (Byte)((ulAll & 0x00380000) >> 19);//3位
            this.ucEventStatus = (Byte)((ulAll & 0x00C00000) >> 22);//2位
            // After the mask and shift, at most 255 remains, so the cast through Byte keeps the
            // whole field.
            this.ulRsv = (Byte)((ulAll & 0xFF000000) >> 24);//8位
        }
    }
}
