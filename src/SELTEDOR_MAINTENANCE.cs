/*
 * Builds outgoing maintenance requests as byte arrays laid out field by field. Each request writes
 * its quick-confirm block first, then a 32-bit record or model count, then the serialized items,
 * copying each piece with Buffer.BlockCopy at a running offset. The role-info record has a fixed
 * 12-byte size, so its request can compute the total up front. The multi-model request instead
 * serializes its variable-size items first and sizes the buffer from their sum.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using Zaltetec.Monitoring.Utility;

namespace Zaltetec.Monitoring.Client
{
    public class ST_MAINTENANCE_SET_DEFAULT_ROLE_INFO
    {
        public byte cDefaultRole { get; set; }
        public byte[] cRsv { get; set; }
        public int lUserID { get; set; }
        public int nComboParam { get; set; }


        public ST_MAINTENANCE_SET_DEFAULT_ROLE_INFO()
        {
            cRsv = new byte[3];
        }

        public byte[] GetBuffer()
        {
            // 1 + 3 + 4 + 4 = 12 bytes, which must stay equal to ObjectSize because the request
            // below sizes its buffer from that constant.
            byte[] buffer = new byte[sizeof(byte) + sizeof(byte) * 3 + sizeof(int) + sizeof(int)];
            int index = 0;

              byte[] tmpBuffer = new byte[] { cDefaultRole };
              Buffer.BlockCopy(tmpBuffer, 0, buffer, index, tmpBuffer.Length);
              index += tmpBuffer.Length;

              // cRsv is copied at its own length and the offset advances by that length, so it
              // must hold exactly 3 bytes. A shorter array shifts lUserID and nComboParam forward,
              // and a longer one overruns the 12-byte buffer and makes BlockCopy throw.
              tmpBuffer = cRsv;
              Buffer.BlockCopy(tmpBuffer, 0, buffer, index, tmpBuffer.Length);
              index += tmpBuffer.Length;

              // BitConverter emits the machine's native byte order.
              tmpBuffer = BitConverter.GetBytes(lUserID);
              Buffer.BlockCopy(tmpBuffer, 0, buffer, index, tmpBuffer.Length);
              index += tmpBuffer.Length;

              tmpBuffer = BitConverter.GetBytes(nComboParam);
              Buffer.BlockCopy(tmpBuffer, 0, buffer, index, tmpBuffer.Length);
              index += tmpBuffer.Length;
            return buffer;
        }


        #region IReader 成员

        /// <summary>
        /// Mirrors the field order of GetBuffer, consuming the same 12 bytes.
        /// </summary>
        public void Read(BinaryReader reader)
        {
            cDefaultRole = reader.ReadByte();              
            cRsv = reader.ReadBytes(3);             
            lUserID = reader.ReadInt32();              
            nComboParam = reader.ReadInt32();       
        }
        #endregion
        public static int ObjectSize = 12;
    }


    public class ST_MAINTENANCE_SET_DEFAULT_ROLE_REQ : IGetBuffer
    {
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get; set; }
        public int lRecordNum { get; set; }

        public List<ST_MAINTENANCE_SET_DEFAULT_ROLE_INFO> stMaintenanceSetDefaultRoleInfo { get; set; }

        #region IPost 成员

        public byte[] GetBuffer()
        {
            // For example, lRecordNum = 2 gives 2 × 12 + 4 + QUICKLYCONFIRM_INFO.ObjectSize bytes.
            // The list must hold at least lRecordNum items and the confirm block's bytes must fit
            // ObjectSize, or the copies overrun the buffer.
            byte[] buffer = new byte[ST_MAINTENANCE_SET_DEFAULT_ROLE_INFO.ObjectSize * lRecordNum + sizeof(int) + QUICKLYCONFIRM_INFO.ObjectSize];
            int index = 0;
            //快速点 1
            byte[] tempBuffer = this.stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
            index += tempBuffer.Length;      
            tempBuffer = BitConverter.GetBytes(this.lRecordNum);
            Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
            index += tempBuffer.Length;
            for (int i = 0; i < lRecordNum; i++)
            {
                tempBuffer = this.stMaintenanceSetDefaultRoleInfo[i].GetBuffer();
                Buffer.BlockCopy(tempBuffer, 0, buffer, index, tempBuffer.Length);
                index += tempBuffer.Length;
            }
            return buffer;
        }
        #endregion
    }



    /// <summary>
    /// Plain data holder with public fields; it has no serializer of its own.
    /// </summary>
    public class ST_MAINTENANCE_SET_DEFAULT_PERMITED_VISITOR_REQ
    {
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo;
        public int lConvModel;
        public int lDefaultPermitedVistorNum;
        public List<ST_DFAULT_PERMITED_VISITOR> stDefaultPermitedVisitor;
    }

    public class ST_M_SET_MULTI_MODEL_DEFAULT_PERMITED_VISITOR_REQ : IGetBuffer
    {
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo;
        public int lConvModelNum;
        public List<ST_M_SET_SINGLE_MODEL_DEFAULT_PERMITED_VISITOR_REQ> stMSetSingleModelDefaultPermitedVisitorReq;

        #region IPost 成员
        public byte[] GetBuffer()
        {
            int totalLength = 0;
            List<byte[]> modelBuffers = new List<byte[]>();
            // First pass: serialize each of the first lConvModelNum items and sum their lengths,
            // since item sizes are only known after serializing.
            for (int i = 0; i < lConvModelNum; i++)
            {
                byte[] tempBuffer = stMSetSingleModelDefaultPermitedVisitorReq[i].GetBuffer();
                modelBuffers.Add(tempBuffer);
                totalLength += tempBuffer.Length;
            }
            byte[] buffer = new byte[sizeof(int) + totalLength + QUICKLYCONFIRM_INFO.ObjectSize];
            // totalLength is reused from here on as the write offset into the buffer.
            totalLength = 0;
            //快速点 1
            byte[] tempbuffer = this.stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(tempbuffer, 0, buffer, totalLength, tempbuffer.Length);
            totalLength += tempbuffer.Length;


            tempbuffer = BitConverter.GetBytes(this.lConvModelNum);
            Buffer.BlockCopy(tempbuffer, 0, buffer, totalLength, tempbuffer.Length);
            totalLength += tempbuffer.Length;

            foreach (byte[] item in modelBuffers)
            {
                Buffer.BlockCopy(item, 0, buffer, totalLength, item.Length);
                totalLength += item.Length;
            }
            return buffer;
        }
        #endregion
    }
}
