/*
 * Defines the byte layouts of three messages: two requests that pack an identity block and fixed
 * fields into a byte array, and a reply that is read field by field from a BinaryReader. The reply
 * reads a wind farm ID and a reserved word, then passes the same reader to CldFileDataResponse.
 * That type reads a result code, a reserved word and a file list, then exactly as many data bytes
 * as the list's FileSize reports, so the list must be read before the data.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 获取故障录波数据 应答  16 位对齐
    /// </summary>
    public class SELTEDOR_MAINTENANCE_GET_FAULTOSC_DATA_RESPONSE : IResponse 
    {
       
        public Int16 WindFarmID { get; set; }//风场ID
        public Int16 Rsv { get; set; }
        /// <summary>
        /// 具体数据
        /// </summary>
        public CldFileDataResponse Result { get; set; }

        #region IResponse 成员

        public void Read(BinaryReader reader)
        {            
            this.WindFarmID = reader.ReadInt16();
            this.Rsv = reader.ReadInt16();
            // A new nested reply is created on each Read and continues from the reader's current
            // position, right after the two Int16 fields (4 bytes).
            this.Result = new CldFileDataResponse();
            this.Result.Read(reader);
        }

        #endregion
    }


    public class CldFileDataResponse : IResponse
    {
         public Int16 ResultCode { get; set; }  //结果码     
        public Int16 Rsv { get; set; }
        public CldFileList FileList { get; set; }
        public byte[] Data { get; set; }
        #region IResponse 成员

        public void Read(BinaryReader reader)
        {
            this.ResultCode = reader.ReadInt16();
            this.Rsv = reader.ReadInt16();
            this.FileList = new CldFileList();
            this.FileList.Read(reader);
            // The byte count comes from the list just read; BinaryReader.ReadBytes returns a
            // shorter array if the stream ends first, so Data.Length can be less than FileSize.
            this.Data = reader.ReadBytes(FileList.FileSize);
        }

        #endregion

  
  
    }
    /// <summary>
    /// 获取风场可视参数 请求  16 位对齐
    /// </summary>
    public class SELTEDOR_GET_WINDFIELD_VIEWPARAM_REQUEST : IGetBuffer
    {
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get; set; }//验证身份,主要用来验证可视范围ID
        public Int16 nWindFieldID { get; set; }//风场ID
        public Int16 nRsv { get; set; }
        public SELTEDOR_GET_WINDFIELD_VIEWPARAM_REQUEST()
        {
            this.stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
        }
        #region IGetBuffer 成员

        public byte[] GetBuffer()
        {
            // Sized for the identity block plus two Int16 fields of 2 bytes each, which assumes
            // the block's GetBuffer returns ObjectSize bytes, so the ID lands at offset ObjectSize
            // and the reserved word at ObjectSize + 2.
            byte[] bytes = new byte[QUICKLYCONFIRM_INFO.ObjectSize + 4];
            int index = 0;
            byte[] confirmBytes = this.stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(confirmBytes, 0, bytes, index, confirmBytes.Length);
            index += confirmBytes.Length;

            // BitConverter writes in the host's byte order.
            byte[] idBytes = BitConverter.GetBytes(this.nWindFieldID);
            Buffer.BlockCopy(idBytes, 0, bytes, index, idBytes.Length);
            index += idBytes.Length;
            byte[] rsvBytes = BitConverter.GetBytes(this.nRsv);
            Buffer.BlockCopy(rsvBytes, 0, bytes, index, rsvBytes.Length);
            index += rsvBytes.Length;
            return bytes;
        }

        #endregion
    }
    /// <summary>
    /// 获取故障录波列表 请求  16 位对齐
    /// </summary>
    public class SELTEDOR_GET_FAULTOSC_LIST_REQUEST : IGetBuffer
    {
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo { get; set; }//验证身份
        public HWMSG_WAVE_DATA_LIST_REQ stHwMsgWaveDatalistReq { get; set; }//那种风机的信息
        public SELTEDOR_GET_FAULTOSC_LIST_REQUEST()
        {
            this.stQuicklyConfirmInfo = new QUICKLYCONFIRM_INFO();
            this.stHwMsgWaveDatalistReq = new HWMSG_WAVE_DATA_LIST_REQ();
        }
        #region IGetBuffer 成员

        public byte[] GetBuffer()
        {
            // Room for the identity block plus 16 bytes for the list request; if that request's
            // buffer is shorter, the remaining bytes stay zero, and if it is longer, BlockCopy
            // throws.
            byte[] bytes = new byte[16+QUICKLYCONFIRM_INFO.ObjectSize];
            int index = 0;
            byte[] confirmBytes = this.stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(confirmBytes, 0, bytes, index, confirmBytes.Length);
            index += confirmBytes.Length;

            byte[] listReqBytes = this.stHwMsgWaveDatalistReq.GetBuffer();
            Buffer.BlockCopy(listReqBytes, 0, bytes, index, listReqBytes.Length);
            index += listReqBytes.Length;
            return bytes;
        }

        #endregion
    }
}
