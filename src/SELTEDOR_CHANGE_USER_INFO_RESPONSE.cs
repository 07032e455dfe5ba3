/*
 * Reads a change user info reply: two Int16 counts, then RecordNum Int32 state values into
 * SetUserInfoState.
 */
using System;
using System.IO;

namespace Zaltetec.Monitoring.Client
{
    public class SELTEDOR_CHANGE_USER_INFO_RESPONSE : IResponse
    {
        public Int16 RecordNum;
        public Int16 RecordSize;
        public Int32[] SetUserInfoState;

        public void Read(BinaryReader reader)
        {
            RecordNum = reader.ReadInt16();
            RecordSize = reader.ReadInt16();

            // A negative RecordNum makes this allocation throw OverflowException.
            SetUserInfoState = new Int32[RecordNum];
            for (int i = 0; i < RecordNum; i++)
            {
                SetUserInfoState[i] = reader.ReadInt32();
            }
        }
    }
}
