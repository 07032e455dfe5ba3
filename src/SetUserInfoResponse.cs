/*
 * Parses a set-user-info reply: the message header, a record count and a record size, then one
 * 32-bit result per record.
 */
using System.IO;
namespace Zaltetec.Monitoring.Client
{
    #region 3.30设置监测系统的用户信息
    /*--------------设置监测系统的用户信息应答------------------*/
    public class SetUserInfoResponse : MessageBase, IResponse
    {
        #region 成员字段
        private ushort m_nRecordNum;
        private ushort m_nRecordSize;

        private int[] m_lSetUserInfoResult;
        #endregion
        #region 属性
        /// <summary>
        /// 实际返回记录个数
        /// </summary>
        public ushort RecordNum
        {
            get { return m_nRecordNum; }
            set { m_nRecordNum = value; }
        }

        public ushort RecordSize
        {
            get { return m_nRecordSize; }
            set { m_nRecordSize = value; }
        }
        public int[] SetUserInfoResult
        {
            get { return m_lSetUserInfoResult; }
            set { m_lSetUserInfoResult = value; }
        }
        #endregion
        public void Read(BinaryReader reader)
        {
            Header.Read(reader);

            RecordNum = reader.ReadUInt16();
            RecordSize = reader.ReadUInt16();
            // With a count of 0 the array is not replaced. A fresh instance therefore keeps
            // SetUserInfoResult as null, and a reused one keeps its previous results.
            if (RecordNum > 0)
            {
                // For a RecordNum of 3 this reads 12 bytes. RecordSize is stored but does not
                // change how many bytes each record takes.
                SetUserInfoResult = new int[RecordNum];
                for (ushort i = 0; i < RecordNum; i++)
                {
                    SetUserInfoResult[i] = reader.ReadInt32();
                }
            }
        }
    }
    #endregion
}
