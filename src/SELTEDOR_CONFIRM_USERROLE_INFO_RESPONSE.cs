/*
 * Reads the role confirmation reply, a single little-endian Int32 stored in AckState, and reads no
 * message header before it.
 */
using System.IO;


namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 人员账号角色信息云端确认成功应答包
    /// </summary>
    public class SELTEDOR_CONFIRM_USERROLE_INFO_RESPONSE : IResponse
    {
        private int _AckState;
        public int AckState
        {
            get
            {
                return _AckState;
            }
            set
            {
                _AckState = value;
            }
        }

        public void Read(BinaryReader reader)
        {
            AckState = reader.ReadInt32();
        }
    }
}
