/*
 * Builds a fixed-length request: the quick-confirm block, then 28 bytes of fields in a set order,
 * each converted with BitConverter in the host's byte order. After the confirm block, the layout
 * is TypeIdentifyCode at 0–3, WindFarmID 4–5, ConvID 6–7, IdentifyCode 8–11, MinTime 12–15,
 * MaxTime 16–19, DevFrom 20–21, ConvFrom 22–23, FileType 24–25 and Rsv 26–27. Each offset advances
 * by the bytes just copied, so the layout follows the property types.
 */
using System;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_MAINTENANCE_GET_FAULTOSC_LIST_REQUEST : IGetBuffer
    {
        /// <summary>
        /// 快速确认字段
        /// </summary>
        QUICKLYCONFIRM_INFO stQuicklyConfirmInfo_;
        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return stQuicklyConfirmInfo_; }
            set { stQuicklyConfirmInfo_ = value; }
        }

        /// <summary>
        /// 请求类型标识码
        /// </summary>
        uint ulTypeIdentifyCode;
        public uint TypeIdentifyCode
        {
            get { return ulTypeIdentifyCode; }
            set { ulTypeIdentifyCode = value; }
        }
        /// <summary>
        /// 风场ID
        /// </summary>
        Int16 nWindFarmID;
        public Int16 WindFarmID
        {
            get { return nWindFarmID; }
            set { nWindFarmID = value; }
        }

        /// <summary>
        /// 风机ID
        /// </summary>
        Int16 nConvID;
        public Int16 ConvID
        {
            get { return nConvID; }
            set { nConvID = value; }
        }

        /// <summary>
        /// 唯一码
        /// </summary>
        Int32 lIdentifyCode;
        public Int32 IdentifyCode
        {
            get { return lIdentifyCode; }
            set { lIdentifyCode = value; }
        }

        /// <summary>
        /// 最小时标
        /// </summary>
        Int32 lMinTime;
        public Int32 MinTime
        {
            get { return lMinTime; }
            set { lMinTime = value; }
        }

        /// <summary>
        /// 最大时标
        /// </summary>
        Int32 lMaxTime;
        public Int32 MaxTime
        {
            get { return lMaxTime; }
            set { lMaxTime = value; }
        }

        /// <summary>
        /// 机组IO1类型文件的开始标记
        /// </summary>
        UInt16 usDevFrom;
        public UInt16 DevFrom
        {
            get { return usDevFrom; }
            set { usDevFrom = value; }
        }

        /// <summary>
        /// 机组IO2类型文件的开始标记
        /// </summary>
        UInt16 usConvFrom;
        public UInt16 ConvFrom
        {
            get { return usConvFrom; }
            set { usConvFrom = value; }
        }

        /// <summary>
        /// 文件类型
        /// </summary>
        UInt16 usFileType;
        public UInt16 FileType
        {
            get { return usFileType; }
            set { usFileType = value; }
        }

        /// <summary>
        /// 保留字段
        /// </summary>
        UInt16 usRsv;
        public UInt16 Rsv
        {
            get { return usRsv; }
            set { usRsv = value; }
        }

        /// <summary>
        /// Sets nothing. Every field, stQuicklyConfirmInfo included, keeps its default until
        /// assigned, and GetBuffer reads stQuicklyConfirmInfo directly.
        /// </summary>
        public SELTEDOR_MAINTENANCE_GET_FAULTOSC_LIST_REQUEST()
        {

        }

        public byte[] GetBuffer()
        {
            // 28 is the sum 4 + 2 + 2 + 4 + 4 + 4 + 2 + 2 + 2 + 2 of the field sizes below.
            // Adding, removing or retyping a field needs this constant changed with it. Too small
            // a buffer makes BlockCopy throw, and too large a buffer leaves zero bytes at the end.
            int nLen = 28;
            nLen += QUICKLYCONFIRM_INFO.ObjectSize;

            byte[] tmpBuff = new byte[nLen];

            int nOffset = 0;
            // The confirm block's actual length, not QUICKLYCONFIRM_INFO.ObjectSize, sets where
            // TypeIdentifyCode starts. The two must agree, or every later field shifts.
            byte[] tmpBytes = stQuicklyConfirmInfo.GetBuffer();
            System.Buffer.BlockCopy(tmpBytes, 0, tmpBuff, nOffset, tmpBytes.Length);

            nOffset += tmpBytes.Length;
            tmpBytes = System.BitConverter.GetBytes(this.TypeIdentifyCode);
            System.Buffer.BlockCopy(tmpBytes, 0, tmpBuff, nOffset, tmpBytes.Length);

            nOffset += tmpBytes.Length;
            tmpBytes = System.BitConverter.GetBytes(this.WindFarmID);
            System.Buffer.BlockCopy(tmpBytes, 0, tmpBuff, nOffset, tmpBytes.Length);

            nOffset += tmpBytes.Length;
            tmpBytes = System.BitConverter.GetBytes(this.ConvID);
            System.Buffer.BlockCopy(tmpBytes, 0, tmpBuff, nOffset, tmpBytes.Length);

            nOffset += tmpBytes.Length;
            tmpBytes = System.BitConverter.GetBytes(this.IdentifyCode);
            System.Buffer.BlockCopy(tmpBytes, 0, tmpBuff, nOffset, tmpBytes.Length);

            nOffset += tmpBytes.Length;
            // MinTime and MaxTime are written as signed 32-bit values, as their properties are
            // declared, with MinTime first.
            tmpBytes = System.BitConverter.GetBytes(this.MinTime);
            System.Buffer.BlockCopy(tmpBytes, 0, tmpBuff, nOffset, tmpBytes.Length);

            nOffset += tmpBytes.Length;
            tmpBytes = System.BitConverter.GetBytes(this.MaxTime);
            System.Buffer.BlockCopy(tmpBytes, 0, tmpBuff, nOffset, tmpBytes.Length);

            nOffset += tmpBytes.Length;
            tmpBytes = System.BitConverter.GetBytes(this.DevFrom);
            System.Buffer.BlockCopy(tmpBytes, 0, tmpBuff, nOffset, tmpBytes.Length);

            nOffset += tmpBytes.Length;
            tmpBytes = System.BitConverter.GetBytes(this.ConvFrom);
            System.Buffer.BlockCopy(tmpBytes, 0, tmpBuff, nOffset, tmpBytes.Length);

            nOffset += tmpBytes.Length;
            tmpBytes = System.BitConverter.GetBytes(this.FileType);
            System.Buffer.BlockCopy(tmpBytes, 0, tmpBuff, nOffset, tmpBytes.Length);

            nOffset += tmpBytes.Length;
            tmpBytes = System.BitConverter.GetBytes(this.Rsv);
            System.Buffer.BlockCopy(tmpBytes, 0, tmpBuff, nOffset, tmpBytes.Length);

            // When the confirm block is exactly ObjectSize bytes, this last advance leaves nOffset
            // at QUICKLYCONFIRM_INFO.ObjectSize + 28, the full buffer length.
            nOffset += tmpBytes.Length;


            return tmpBuff;
        }
    }
}
