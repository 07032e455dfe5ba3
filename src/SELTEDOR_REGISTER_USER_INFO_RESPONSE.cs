/*
 * Reads the register-user reply, which is a single 4-byte Int32 state value.
 */
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_REGISTER_USER_INFO_RESPONSE : IResponse
    {
        private int state;

        public int State
        {
            get { return state; }
            set { state = value; }
        }
        public void Read(BinaryReader reader)
        {
            State = reader.ReadInt32();
        }
    }

}
