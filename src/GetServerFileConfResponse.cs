/*
 * Reads a server file-config reply with no header: a file type, a byte count, then that many raw
 * data bytes.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 获取服务器记录配置参数响应报文结构
    /// </summary>
    public class GetServerFileConfResponse : IResponse
    {
        /// <summary>
        /// 对应转换器参数变化的文件id
        /// </summary>
        private Int32 _FileType;

        /// <summary>
        /// 数据大小
        /// </summary>
        private Int32 _FileSize;

        /// <summary>
        /// 数据
        /// </summary>
        private Byte[] _FileDatas;

        public Int32 FileType
        {
            get { return _FileType; }
            set { _FileType = value; }
        }

        public Int32 FileSize
        {
            get { return _FileSize; }
            set { _FileSize = value; }
        }

        public Byte[] FileDatas
        {
            get { return _FileDatas; }
            set { _FileDatas = value; }
        }

        public void Read(BinaryReader reader)
        {
            FileType = reader.ReadInt32();
            FileSize = reader.ReadInt32();
            // FileSize sets the count. A negative value makes ReadBytes throw
            // ArgumentOutOfRangeException, and if the stream ends early the array is shorter than
            // FileSize.
            FileDatas = reader.ReadBytes(FileSize);
        }
    } // class GetServerFileConfResponse
}
