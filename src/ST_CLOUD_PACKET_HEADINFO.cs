/*
 * Decodes the fixed 216-byte header of a cloud packet. It holds sizes and IDs, two fixed-width
 * text fields, the fault time, five section offsets and 32 reserved integers.
 * GetFaultDataPackageResponse subtracts ObjectSize from lAllMsgSize to find the length of the body
 * that follows.
 */
using System.IO;
using System.Text;

namespace Zaltetec.Monitoring.Client
{
    public class ST_CLOUD_PACKET_HEADINFO
    {
        public int lAllMsgSize{ get; set;}

        public short nWindFieldID{ get; set;}

        public short nWindTurbineNo{ get; set;}

        public int lSubmitPersionID{ get; set;}

        public string aucDeviceNumber{ get; set;}

        public string cProblemAbstract{ get; set;}

        public int lFaultTime{ get; set;}

        public int lParamImageOffset{ get; set;}

        public int lEventlogOffset{ get; set;}

        public int lFaultOscOffset{ get; set;}

        public int lRemarkOffset{ get; set;}

        public int lAppendixOffset{ get; set;}

        public int[] lRsv{ get; set;}
        /// <summary>
        /// 216 is the number of bytes Read consumes: 4 + 2 + 2 + 4 = 12, then 20 + 32 = 52 bytes of
        /// text, six 4-byte values making 24, and 32 × 4 = 128 reserved.
        /// </summary>
        public static int ObjectSize = 216;
        public void Read(BinaryReader reader)
        {
            lAllMsgSize = reader.ReadInt32();

            nWindFieldID = reader.ReadInt16();
            
            nWindTurbineNo = reader.ReadInt16();

            lSubmitPersionID = reader.ReadInt32();
            byte[] bytes = reader.ReadBytes(20);
            // The 20 bytes are decoded as UTF-8 and every NUL character is removed, including any
            // between characters, so the fixed-width padding never appears in the string.
            string str = Encoding.UTF8.GetString(bytes);
            aucDeviceNumber = str.Replace("\0", "");

            bytes = reader.ReadBytes(32);
            str = Encoding.UTF8.GetString(bytes);
            cProblemAbstract = str.Replace("\0", "");

            lFaultTime = reader.ReadInt32();

            lParamImageOffset = reader.ReadInt32();

            lEventlogOffset = reader.ReadInt32();

            lFaultOscOffset =  reader.ReadInt32();

            lRemarkOffset = reader.ReadInt32();

            lAppendixOffset = reader.ReadInt32();

            // The reserved integers are read so that the reader ends exactly at the first byte
            // after the header, where the body starts.
            lRsv = new int[32];

            for (int i = 0; i < 32; ++i)
            {
                lRsv[i] = reader.ReadInt32();
            }
        }
    }
}
