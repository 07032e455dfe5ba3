/*
 * Parses the reply carrying a wind farm configuration file: the farm ID, the file type and server
 * type bytes, a fixed 32-byte UTF-8 name, a 32-bit size and then the file bytes. ReadFileData
 * limits the read to the declared size and, on seekable streams, also to what remains, so a short
 * reply yields a shorter array.
 */
using System;
using System.IO;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_CFG_GET_WFCFGFILE_RESPONSE : IResponse
    {
        // 风场ID
        private Int16 windFieldID;

        // 文件类型，0代表风场CFG；1代表SVG配置文件
        public Byte cFileType;

        // 服务器类型，0代表MDB；1代表CDQ
        public Byte cServerType;

        // 文件名称
        private String fileName;

        // 文件数据大小
        private Int32 fileSize;

        // 文件数据
        private Byte[] fileData;

        /// <summary>
        /// 风场ID
        /// </summary>
        public Int16 nWindFieldID
        {
            get { return windFieldID; }
            set { windFieldID = value; }
        }

        /// <summary>
        /// 文件名称
        /// </summary>
        public String cFileName
        {
            get { return fileName; }
            set { fileName = value; }
        }

        /// <summary>
        /// 文件数据大小
        /// </summary>
        public Int32 lFileSize
        {
            get { return fileSize; }
            set { fileSize = value; }
        }

        /// <summary>
        /// 文件数据
        /// </summary>
        public Byte[] acFileData
        {
            get { return fileData; }
            set { fileData = value; }
        }

        public void Read(BinaryReader reader)
        {
            //风场ID
            nWindFieldID = reader.ReadInt16();

            //文件类型，0代表风场CFG；1代表SVG配置文件
            cFileType = reader.ReadByte();

            //服务器类型，0代表MDB；1代表CDQ
            cServerType = reader.ReadByte();

            // The name always occupies 32 bytes; NUL padding is removed after decoding, so "a.cfg"
            // followed by 27 zero bytes becomes "a.cfg".
            byte[] name = reader.ReadBytes(32);
            var temp = Encoding.UTF8.GetString(name);
            // 文件名称
            cFileName = temp.Replace("\0", "");

            // 文件数据大小
            lFileSize = reader.ReadInt32();

            // 文件数据
            acFileData = ReadFileData(reader, lFileSize);
        }

        private static Byte[] ReadFileData(BinaryReader reader, Int32 count)
        {
            // A negative declared size is rejected with InvalidDataException instead of being
            // passed on as a read count.
            if (count < 0)
            {
                throw new InvalidDataException("File size is negative.");
            }

            Stream stream = reader.BaseStream;
            if (stream.CanSeek)
            {
                // With 100 bytes left in the stream and a declared size of 5000, only 100 bytes
                // are read and returned.
                long remaining = Math.Max(stream.Length - stream.Position, 0);
                return reader.ReadBytes((int)Math.Min(count, remaining));
            }

            // Streams that cannot seek are read in chunks of at most 81920 bytes until count is
            // met or a read returns nothing, so memory grows only as data actually arrives.
            using (MemoryStream data = new MemoryStream())
            {
                while (count > 0)
                {
                    byte[] chunk = reader.ReadBytes(Math.Min(count, 81920));
                    if (chunk.Length == 0)
                    {
                        break;
                    }
                    data.Write(chunk, 0, chunk.Length);
                    count -= chunk.Length;
                }
                return data.ToArray();
            }
        }
    }
}
