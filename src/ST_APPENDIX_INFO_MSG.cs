/*
 * Packs several files into one appendix buffer with a self-describing header. The header holds the
 * total size, the header size and the file count. One 36-byte entry follows per file, with a
 * 4-byte offset and a 32-byte UTF-8 name. The file contents come last, back to back. GetAppendix
 * computes every offset from the running file length first, then writes all fields into Data in
 * that same order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class ST_APPENDIX_INFO_MSG
    {
        private ST_APPENDIX_HEAD_INFO appendixHeadInfo;
        public ST_APPENDIX_HEAD_INFO AppendixHeadInfo
        {
            get { return appendixHeadInfo; }
            set { appendixHeadInfo = value; }
        }
        private byte[] data;
        public byte[] Data
        {
            get { return data; }
            set { data = value; }
        }
        /// <summary>
        /// Files and names are paired by index, and the loop runs over names, so each name needs a
        /// file at the same position.
        /// </summary>
        public static ST_APPENDIX_INFO_MSG GetAppendix(List<byte[]> filelist, List<string> filenamelist)
        {
            //头字段长度 +（应用文件个数 ×名称、应用偏移）
            int selfHeadSize = 12 + 36 * filelist.Count;
            //应用文件总长度
            int totalFileSize = 0;
            ST_APPENDIX_INFO_MSG appendixmsg = new ST_APPENDIX_INFO_MSG();
            appendixmsg.AppendixHeadInfo = new ST_APPENDIX_HEAD_INFO();
            appendixmsg.AppendixHeadInfo.AppendixNameSizeInfo = new List<ST_APPENDIX_NAME_SIZE_INFO>();
            for (int i = 0; i < filenamelist.Count; i++)
            {
                ST_APPENDIX_NAME_SIZE_INFO sizeinfo = new ST_APPENDIX_NAME_SIZE_INFO();
                sizeinfo.AppendixName = filenamelist[i];
                // Offsets count from the start of Data. With files of 10 and 5 bytes, the header
                // is 12+72 = 84, the offsets are 84 and 94, and AppendixSize is 99.
                sizeinfo.AppendixOffset = selfHeadSize + totalFileSize;
                totalFileSize += filelist[i].Length;
                appendixmsg.AppendixHeadInfo.AppendixNameSizeInfo.Add(sizeinfo);
            }
            appendixmsg.AppendixHeadInfo.AppendixSize = selfHeadSize + totalFileSize;
            appendixmsg.AppendixHeadInfo.AppendixHeadSize = selfHeadSize;
            appendixmsg.AppendixHeadInfo.AppendixNum = filenamelist.Count;
            // Data is allocated at exactly the computed total, and every write below lands inside
            // it.
            appendixmsg.Data = new byte[appendixmsg.AppendixHeadInfo.AppendixSize];
            //begin
            int index = 0;
            //size
            byte[] bytecopy = BitConverter.GetBytes(appendixmsg.AppendixHeadInfo.AppendixSize);
            // Each integer becomes 4 bytes in the platform's byte order.
            Buffer.BlockCopy(bytecopy, 0, appendixmsg.Data, index, bytecopy.Length);
            index += bytecopy.Length;
            //head
            bytecopy = BitConverter.GetBytes(appendixmsg.AppendixHeadInfo.AppendixHeadSize);
            Buffer.BlockCopy(bytecopy, 0, appendixmsg.Data, index, bytecopy.Length);
            index += bytecopy.Length;
            //Num
            bytecopy = BitConverter.GetBytes(appendixmsg.AppendixHeadInfo.AppendixNum);
            Buffer.BlockCopy(bytecopy, 0, appendixmsg.Data, index, bytecopy.Length);
            index += bytecopy.Length;

            foreach (var nameSizeInfo in appendixmsg.AppendixHeadInfo.AppendixNameSizeInfo)
            {
                bytecopy = BitConverter.GetBytes(nameSizeInfo.AppendixOffset);
                Buffer.BlockCopy(bytecopy, 0, appendixmsg.Data, index, bytecopy.Length);
                index += bytecopy.Length;
                bytecopy = Encoding.UTF8.GetBytes(nameSizeInfo.AppendixName);
                // Names longer than 32 bytes are cut to 32, and shorter ones are zero-padded
                // below, so every entry stays 36 bytes.
                int nameLength = Math.Min(bytecopy.Length, 32);
                Buffer.BlockCopy(bytecopy, 0, appendixmsg.Data, index, nameLength);
                index += nameLength;
                if (nameLength < 32)
                {
                    bytecopy = new byte[32 - nameLength];
                    Buffer.BlockCopy(bytecopy, 0, appendixmsg.Data, index, bytecopy.Length);
                    index += bytecopy.Length;
                }
            }

            // File bodies follow the header in list order, so each one starts at the offset
            // computed for its index.
            foreach (var file in filelist)
            {
                Buffer.BlockCopy(file, 0, appendixmsg.Data, index, file.Length);
                index += file.Length;
            }
            return appendixmsg;
        }
    }
}
