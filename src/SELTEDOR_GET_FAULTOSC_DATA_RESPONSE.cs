/*
 * Decodes the fault oscillograph reply: the field ID and result code as 2-byte values, then a
 * WAVE_RECORD, then the raw wave bytes whose count comes from the record's lWaveSize.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_GET_FAULTOSC_DATA_RESPONSE : IResponse
    {
        public short nWindFieldID;

        public short nRecordResult;

        public WAVE_RECORD stWaveRecord;

        public byte[] aucWaveData;

        public void Read(BinaryReader reader)
        {
            nWindFieldID = reader.ReadInt16();
            nRecordResult = reader.ReadInt16();
            stWaveRecord = new WAVE_RECORD();
            stWaveRecord.Read(reader);
            // The record must be read before this line, because its lWaveSize sets the size of the
            // block.
            aucWaveData =  ReadBlock(reader, stWaveRecord.lWaveSize);

        }

        /// <summary>
        /// A negative size throws InvalidDataException. On a seekable stream the size is cut to
        /// what remains, so 4096 requested with 1000 left yields 1000 bytes.
        /// </summary>
        private static byte[] ReadBlock(BinaryReader reader, int count)
        {
            if (count < 0)
            {
                throw new InvalidDataException();
            }
            Stream stream = reader.BaseStream;
            if (stream.CanSeek)
            {
                count = (int)Math.Min(count, Math.Max(0L, stream.Length - stream.Position));
            }
            return reader.ReadBytes(count);
        }
    }
}
