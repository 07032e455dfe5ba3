/*
 * Reads a server version reply from the current reader position as two unsigned 32-bit values,
 * main version first.
 */
using System.IO;
namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_CFG_GET_SERVERSOFTWAREVER_RESPONSE:IResponse
    {
        public uint ulServerSoftWareVer;			//主版本号
        public uint ulServerSoftWareSvnVer;          //svn版本号

        public void Read(BinaryReader reader)
        {
            this.ulServerSoftWareVer = reader.ReadUInt32();
            this.ulServerSoftWareSvnVer = reader.ReadUInt32();
        }
    }
}
