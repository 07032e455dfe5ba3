/*
 * Decodes a file-transfer reply from a binary stream: a 16-bit result code and a 16-bit reserved
 * value, then a FileList block parsed by its own Read, then the file content itself.
 */
namespace Zaltetec.Monitoring.Client
{
    public class FileDataResponse : IResponse
	{
        /// <summary>
        ///操作结果返回码
        ///<para>0 : 文件传输成功</para>
        ///<para>1 : 校验错误</para>
        /// </summary>
        public short RecordResult { get; set; }
        /// <summary>
        /// 预留
        /// </summary>
        public short Rsv { get; set; }

        /// <summary>
        /// 文件信息
        /// </summary>
        public FileList FileList { get; set; }
        /// <summary>
        /// 文件数据
        /// </summary>
        public byte[] Data { get; set; }

        public void Read(System.IO.BinaryReader reader)
        {
            this.RecordResult = reader.ReadInt16();
            this.Rsv = reader.ReadInt16();
            this.FileList = new FileList();
            this.FileList.Read(reader);
            // The content length comes from the FileList just read, so that header must be parsed
            // first; if the stream ends early, ReadBytes returns a shorter array instead of
            // throwing.
            this.Data = reader.ReadBytes(this.FileList.FileSize);
        }
	}
}
