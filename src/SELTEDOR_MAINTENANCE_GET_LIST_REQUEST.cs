/*
 * Serializes a maintenance work-order list query into a flat byte array. The constructor sets most
 * filter fields to -1; callers then set the properties they need and call GetBuffer. GetBuffer
 * writes the QUICKLYCONFIRM_INFO block followed by a 60-byte tail of times, identifiers, one-byte
 * flags, nine person IDs, a record limit and a reserved short, each at a running position. The
 * byte counts and their order in GetBuffer form the wire layout, so any field that is added or
 * moved needs the buffer size changed with it.
 */
using System;
using System.Text;
using Zaltetec.Monitoring.Utility;

namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// This type is a request body only: unlike LoginRequest, it writes no message header and has
    /// no Read.
    /// </summary>
    public class SELTEDOR_MAINTENANCE_GET_LIST_REQUEST : IGetBuffer
    {
        QUICKLYCONFIRM_INFO quicklyConfirmInfo;
        int minTime;
        int maxTime;
        short windFieldID;                 //风场唯一标识
        short convID;                      //通道唯一标识
        int maintenanceOrder;              //工单流水
        sbyte state;                       //工单状态，按位求反；1：已处理 2：处理中 4：待审核 8：已处理未归档 16：已处理已归档；
        sbyte update;                      //0客户端初始化请求；1客户端更新请求
        sbyte updateMaintenance;           //0工单状态不改变，1工单状态改变
        sbyte timeMeaning;                 //时间类型，0建档时间，1响应时间 2处理时间 3归档时间 4上次交互时间
        sbyte byteRev;                     //保留字节
        sbyte questionType;                //问题级别
        sbyte roleID;
        int buildPersionID;                //建档人员ID
        int scenePersionliableID;          //现场责任人ID
        int sceneHandlingPersionID;        //处理人员ID
        int serviceExpertID;               //外部专家ID
        int rdPersionliableID;             //研发责任人ID
        int rdHandlingPersionID;           //研发处理人员ID
        int questionAuditorID;             //提出审核人员ID
        int practiceStayPersionID;         //实践蹲点人员ID
        int affiliatedPersionID;           //所属人员ID
        short limitNum;                    //查询的最大记录数
        short shortRev;                    //保留字节

        public QUICKLYCONFIRM_INFO stQuicklyConfirmInfo
        {
            get { return quicklyConfirmInfo; }
            set { quicklyConfirmInfo = value; }
        }
        public int lMinTime
        {
            get { return minTime; }
            set { minTime = value; }
        }
        public int lMaxTime
        {
            get { return maxTime; }
            set { maxTime = value; }
        }
        public short nWindFieldID
        {
            get { return windFieldID; }
            set { windFieldID = value; }
        }
        public short nConvID
        {
            get { return convID; }
            set { convID = value; }
        }
        public int lMaintenanceOrder
        {
            get { return maintenanceOrder; }
            set { maintenanceOrder = value; }
        }
        public sbyte cState
        {
            get { return state; }
            set { state = value; }
        }
        public sbyte cUpdate
        {
            get { return update; }
            set { update = value; }
        }
        public sbyte cUpdateMaintenance
        {
            get { return updateMaintenance; }
            set { updateMaintenance = value; }
        }
        public sbyte clTimeMeaning
        {
            get { return timeMeaning; }
            set { timeMeaning = value; }
        }
        public sbyte clRev
        {
            get { return byteRev; }
            set { byteRev = value; }
        }
        public sbyte cQuestionType
        {
            get { return questionType; }
            set { questionType = value; }
        }
        public sbyte cRoleID
        {
            get { return roleID; }
            set { roleID = value; }
        }
        public int lBuildPersionID
        {
            get { return buildPersionID; }
            set { buildPersionID = value; }
        }
        public int lScenePersionliableID
        {
            get { return scenePersionliableID; }
            set { scenePersionliableID = value; }
        }
        public int lSceneHandlingPersionID
        {
            get { return sceneHandlingPersionID; }
            set { sceneHandlingPersionID = value; }
        }
        public int lServiceExpertID
        {
            get { return serviceExpertID; }
            set { serviceExpertID = value; }
        }
        public int lRDPersionliableID
        {
            get { return rdPersionliableID; }
            set { rdPersionliableID = value; }
        }
        public int lRDHandlingPersionID
        {
            get { return rdHandlingPersionID; }
            set { rdHandlingPersionID = value; }
        }
        public int lQuestionAuditorID
        {
            get { return questionAuditorID; }
            set { questionAuditorID = value; }
        }
        public int lPracticeStayPersionID
        {
            get { return practiceStayPersionID; }
            set { practiceStayPersionID = value; }
        }
        public int lAffiliatedPersionID
        {
            get { return affiliatedPersionID; }
            set { affiliatedPersionID = value; }
        }
        public short nLimitNum
        {
            get { return limitNum; }
            set { limitNum = value; }
        }
        public short nRev
        {
            get { return shortRev; }
            set { shortRev = value; }
        }

        /// <summary>
        /// Sets lMinTime, lMaxTime, nWindFieldID, nConvID, lMaintenanceOrder, cState,
        /// cQuestionType, cRoleID and all nine person IDs to -1, so any of them a caller leaves
        /// untouched goes out as -1 rather than 0. cUpdate, cUpdateMaintenance, clTimeMeaning,
        /// clRev, nLimitNum and nRev keep the default 0, and stQuicklyConfirmInfo keeps its default
        /// value.
        /// </summary>
        public SELTEDOR_MAINTENANCE_GET_LIST_REQUEST()
        {
            this.lMinTime = -1;
            this.lMaxTime = -1;
            this.nWindFieldID = -1;
            this.nConvID = -1;
            this.lMaintenanceOrder = -1;
            // In an sbyte, -1 has all eight bits set, and GetBuffer sends it as the byte 0xFF.
            this.cState = -1;
            this.cQuestionType = -1;
            this.cRoleID = -1;
            this.lBuildPersionID = -1;
            this.lScenePersionliableID = -1;
            this.lSceneHandlingPersionID = -1;
            this.lServiceExpertID = -1;
            this.lRDPersionliableID = -1;
            this.lRDHandlingPersionID = -1;
            this.lQuestionAuditorID = -1;
            this.lPracticeStayPersionID = -1;
            this.lAffiliatedPersionID = -1;
        }

        /// <summary>
        /// Returns a new array on every call. Nothing is cached, so property changes made after one
        /// call show up in the next.
        /// </summary>
        public byte[] GetBuffer()
        {
            // The tail of 60 bytes is made up of 16 bytes of times, identifiers and work order, 4
            // one-byte flags, 36 bytes for nine person IDs and 4 bytes for nLimitNum and nRev. It
            // is placed after QUICKLYCONFIRM_INFO.ObjectSize bytes of query condition. Every step
            // below must advance position by exactly its share, so that the last write ends at the
            // buffer's end.
            byte[] buffer = new byte[QUICKLYCONFIRM_INFO.ObjectSize + 48 + 8 + 4];
            int position = 0;

            // If the condition block is longer than ObjectSize, the later BlockCopy calls overrun
            // and throw ArgumentException. If it is shorter, all following fields move forward and
            // the last bytes stay zero.
            byte[] stQuicklyConfirmInfo = this.stQuicklyConfirmInfo.GetBuffer();
            Buffer.BlockCopy(stQuicklyConfirmInfo, 0, buffer, position, stQuicklyConfirmInfo.Length);
            position += stQuicklyConfirmInfo.Length;

            // BitConverter writes in the machine's byte order, so each int takes 4 bytes and each
            // short 2.
            byte[] lMinTime = BitConverter.GetBytes(this.lMinTime);
            Buffer.BlockCopy(lMinTime, 0, buffer, position, lMinTime.Length);
            position += lMinTime.Length;

            // lMinTime took offsets 0 to 3 past the condition block; lMaxTime takes 4 to 7.
            byte[] lMaxTime = BitConverter.GetBytes(this.lMaxTime);
            Buffer.BlockCopy(lMaxTime, 0, buffer, position, lMaxTime.Length);
            position += lMaxTime.Length;

            // Two shorts follow: nWindFieldID at offsets 8 to 9 and nConvID at 10 to 11.
            byte[] nWindFieldID = BitConverter.GetBytes(this.nWindFieldID);
            Buffer.BlockCopy(nWindFieldID, 0, buffer, position, nWindFieldID.Length);
            position += nWindFieldID.Length;

            byte[] nConvID = BitConverter.GetBytes(this.nConvID);
            Buffer.BlockCopy(nConvID, 0, buffer, position, nConvID.Length);
            position += nConvID.Length;

            // lMaintenanceOrder fills offsets 12 to 15, ending the 16-byte leading group.
            byte[] lMaintenanceOrder = BitConverter.GetBytes(this.lMaintenanceOrder);
            Buffer.BlockCopy(lMaintenanceOrder, 0, buffer, position, lMaintenanceOrder.Length);
            position += lMaintenanceOrder.Length;

            // With the default unchecked arithmetic the cast keeps the bit pattern, so -1 becomes
            // 255. Only cState, cUpdate, cQuestionType and cRoleID are written as single bytes, in
            // that order, at offsets 16 to 19.
            byte[] cState = new byte[] { (byte)this.cState };
            Buffer.BlockCopy(cState, 0, buffer, position, cState.Length);
            position += cState.Length;

            byte[] cUpdate = new byte[] { (byte)this.cUpdate };
            Buffer.BlockCopy(cUpdate, 0, buffer, position, cUpdate.Length);
            position += cUpdate.Length;

            byte[] cQuestionType = new byte[] { (byte)this.cQuestionType };
            Buffer.BlockCopy(cQuestionType, 0, buffer, position, cQuestionType.Length);
            position += cQuestionType.Length;

            // cRoleID at offset 19 is the last single byte; the person IDs begin at offset 20.
            byte[] cRoleID = new byte[] { (byte)this.cRoleID };
            Buffer.BlockCopy(cRoleID, 0, buffer, position, cRoleID.Length);
            position += cRoleID.Length;

            // The nine person IDs follow as one 36-byte run, and their order here, from
            // lBuildPersionID to lAffiliatedPersionID, sets each one's offset.
            byte[] lBuildPersionID = BitConverter.GetBytes(this.lBuildPersionID);
            Buffer.BlockCopy(lBuildPersionID, 0, buffer, position, lBuildPersionID.Length);
            position += lBuildPersionID.Length;

            byte[] lScenePersionliableID = BitConverter.GetBytes(this.lScenePersionliableID);
            Buffer.BlockCopy(lScenePersionliableID, 0, buffer, position, lScenePersionliableID.Length);
            position += lScenePersionliableID.Length;

            byte[] lSceneHandlingPersionID = BitConverter.GetBytes(this.lSceneHandlingPersionID);
            Buffer.BlockCopy(lSceneHandlingPersionID, 0, buffer, position, lSceneHandlingPersionID.Length);
            position += lSceneHandlingPersionID.Length;

            byte[] lServiceExpertID = BitConverter.GetBytes(this.lServiceExpertID);
            Buffer.BlockCopy(lServiceExpertID, 0, buffer, position, lServiceExpertID.Length);
            position += lServiceExpertID.Length;

            byte[] lRDPersionliableID = BitConverter.GetBytes(this.lRDPersionliableID);
            Buffer.BlockCopy(lRDPersionliableID, 0, buffer, position, lRDPersionliableID.Length);
            position += lRDPersionliableID.Length;

            byte[] lRDHandlingPersionID = BitConverter.GetBytes(this.lRDHandlingPersionID);
            Buffer.BlockCopy(lRDHandlingPersionID, 0, buffer, position, lRDHandlingPersionID.Length);
            position += lRDHandlingPersionID.Length;

            byte[] lQuestionAuditorID = BitConverter.GetBytes(this.lQuestionAuditorID);
            Buffer.BlockCopy(lQuestionAuditorID, 0, buffer, position, lQuestionAuditorID.Length);
            position += lQuestionAuditorID.Length;

            byte[] lPracticeStayPersionID = BitConverter.GetBytes(this.lPracticeStayPersionID);
            Buffer.BlockCopy(lPracticeStayPersionID, 0, buffer, position, lPracticeStayPersionID.Length);
            position += lPracticeStayPersionID.Length;

            // lAffiliatedPersionID fills offsets 52 to 55, the last of the nine IDs.
            byte[] lAffiliatedPersionID= BitConverter.GetBytes(this.lAffiliatedPersionID);
            Buffer.BlockCopy(lAffiliatedPersionID, 0, buffer, position, lAffiliatedPersionID.Length);
            position += lAffiliatedPersionID.Length;

            // nLimitNum at offsets 56 to 57 and the reserved nRev at 58 to 59 close the buffer, so
            // position ends at ObjectSize + 60, the array length.
            byte[] nLimitNum = BitConverter.GetBytes(this.nLimitNum);
            Buffer.BlockCopy(nLimitNum, 0, buffer, position, nLimitNum.Length);
            position += nLimitNum.Length;

            byte[] nRev = BitConverter.GetBytes(this.nRev);
            Buffer.BlockCopy(nRev, 0, buffer, position, nRev.Length);
            position += nRev.Length;

            return buffer;
        }
    }
}
