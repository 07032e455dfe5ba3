/*
 * Decodes a fault data package reply in a fixed order: a confirm-info block, then the 216-byte
 * cloud packet header, then the packet body. The body's length comes from the header's total-size
 * field, so the header must be parsed before the body can be read.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class GetFaultDataPackageResponse : IResponse
    {
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get; set; }

        public ST_CLOUD_PACKET_HEADINFO stCloudPacketHeadInfo { get; set; }

        public byte[] aDataBuff { get; set; }

        public byte[] AllBuff { get; set; }

        public void Read(BinaryReader reader)
        {
            stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
            stQuicklyConfirmInfo.Read(reader);
            stCloudPacketHeadInfo = new ST_CLOUD_PACKET_HEADINFO();
            stCloudPacketHeadInfo.Read(reader);
            // The body length is the header's total size minus the header itself, so lAllMsgSize
            // 1000 yields 1000 - 216 = 784 bytes.
            aDataBuff = ReadBlock(reader, stCloudPacketHeadInfo.lAllMsgSize - ST_CLOUD_PACKET_HEADINFO.ObjectSize);
        }

        /// <summary>
        /// A negative count throws InvalidDataException. On a seekable stream the count is clamped
        /// to the bytes remaining, so asking for 784 with 500 left returns 500 bytes instead of
        /// failing.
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
