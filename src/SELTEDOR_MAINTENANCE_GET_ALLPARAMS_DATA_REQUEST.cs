/*
 * Builds the payload of a parameter-data request by writing, in order, the confirm-code block from
 * QUICKLYCONFIRM_INFO, a 32-bit type code, the 16-bit farm and turbine IDs, and a 32-bit identify
 * code. Values are written with BitConverter, so byte order follows the host. stQuicklyConfirmInfo
 * has no default here and must be assigned before GetBuffer is called.
 */
using System;
using System.Text;
using Zaltetec.Monitoring.Utility; 

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 按需请求一体化参数设置和本地参数设置数据请求
    /// id:0x80700001
    /// </summary>
    public class SELTEDOR_MAINTENANCE_GET_ALLPARAMS_DATA_REQUEST : IGetBuffer
    {
        /// <summary>
        /// 确认码信息ST_QUICKLYCONFIRM_INFO
        /// </summary>
        private QUICKLYCONFIRM_INFO quicklyConfirmInfo;

        /// <summary>
        /// 请求类型ID
        /// </summary>
        private UInt32 typeIdentifyCode;

        /// <summary>
        /// 风场ID
        /// </summary>
        private Int16 windFarmID;

        /// <summary>
        /// 风机ID
        /// </summary>
        private Int16 convID;

        /// <summary>
        /// 识别码 
        /// </summary>
        private Int32 identifyCode;

        /// <summary>
        /// 确认码信息ST_QUICKLYCONFIRM_INFO
        /// </summary>
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return quicklyConfirmInfo; }
            set { quicklyConfirmInfo = value; }
        }

        /// <summary>
        /// 请求类型ID
        /// </summary>
        public UInt32 TypeIdentifyCode
        {
            get { return typeIdentifyCode; }
            set { typeIdentifyCode = value; }
        }

        /// <summary>
        /// 风场ID
        /// </summary>
        public Int16 WindFarmID
        {
            get { return windFarmID; }
            set { windFarmID = value; }
        }

        /// <summary>
        /// 风机ID
        /// </summary>
        public Int16 ConvID
        {
            get { return convID; }
            set { convID = value; }
        }

        /// <summary>
        /// 识别码 
        /// </summary>
        public Int32 IdentifyCode
        {
            get { return identifyCode; }
            set { identifyCode = value; }
        }

        public SELTEDOR_MAINTENANCE_GET_ALLPARAMS_DATA_REQUEST()
        {

        }

        public byte[] GetBuffer()
        {
            // Sized as the confirm block plus 12 bytes: 4 for the type code, 2 + 2 for the two IDs
            // and 4 for the identify code; this holds only while the confirm block's GetBuffer
            // returns exactly ObjectSize bytes.
            var buffer = new Byte[QUICKLYCONFIRM_INFO.ObjectSize + 4 + 4 + 4];
            int offset = 0;

            var temp = this.stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(temp, 0, buffer, offset, temp.Length);
            offset += temp.Length;

            temp = BitConverter.GetBytes(this.TypeIdentifyCode);
            Buffer.BlockCopy(temp, 0, buffer, offset, temp.Length);
            offset += temp.Length;

            // Int16 IDs give two bytes each, so the farm ID lands at ObjectSize + 4 and the
            // turbine ID at ObjectSize + 6.
            temp = BitConverter.GetBytes(this.WindFarmID);
            Buffer.BlockCopy(temp, 0, buffer, offset, temp.Length);
            offset += temp.Length;

            temp = BitConverter.GetBytes(this.ConvID);
            Buffer.BlockCopy(temp, 0, buffer, offset, temp.Length);
            offset += temp.Length;

            // The identify code fills the last four bytes, ending at ObjectSize + 12, the full
            // array length.
            temp = BitConverter.GetBytes(this.IdentifyCode);
            Buffer.BlockCopy(temp, 0, buffer, offset, temp.Length);
            offset += temp.Length;

            return buffer;
        }
    }
}
