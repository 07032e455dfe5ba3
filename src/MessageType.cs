/*
 * Assigns ushort codes to the monitoring protocol's requests, pushed real-time messages and
 * replies. Most replies equal their request code plus 10000. The codes are written in a mix of hex
 * and decimal, so pairs are easiest to match after conversion. The same number can name different
 * members here and in CldMessageType: 10004 is ReportWindFieldPara here but SELTEDOR_ERROR_MSG
 * there.
 */
namespace Zaltetec.Monitoring.Client
{
    public enum MessageType : ushort
    {
        InitialConnect = 0x1,
        HeartBeat = 0x2,
        Login = 0x3,
        WindfieldDataReq = 0x4,
        InvAllDataRwq = 0x5,
        EventReq = 0x6,
        HistDataReq = 0x7,
        WaveListReq = 0x8,
        WaveDataReq = 0x9,
        YearPowerReq = 0xa,
        MonthPowerReq = 0xb,
        DayPowerReq = 0xc,
        YearAvalableReq = 13,
        MonthAvalableReq = 14,
        GetServerConfigVersionReq = 15,
        /// <summary>
        /// 0x11 is 17. Its reply, GetServerFileConfResponse, is 0x2721, which is 10017.
        /// </summary>
        GetServerFileConfReq = 0x11,  
        SaveServerFileConfReq = 0x12,
        InvComSts = 0x13,
        HistDataDayReq = 0x15,
        HistDataMonthReq = 0x16,
        HistDataYearReq = 0x17,
        GetAdaptorConfigReq = 0x1b,   
        SetAdaptorConfigReq = 0x1c,   
        ConfigChanged = 0x1d,
        FaultStatisticReq = 30,
        CopyRightInfoReport = 0x1f,   //CopyRight信息
        GetUserInfoReq = 0x20,   
        SetUserInfoReq = 0x21,
        GetPowerTrendChartReq = 34,

        //实时主动推送消息
        WFRealData = 100,
        /// <summary>
        /// 0x65 is 101, one above WFRealData. SendBigData is 0x67, or 103, and its reply
        /// SendBigDataResponse is 10103.
        /// </summary>
        InvAllData = 0x65,
        BigDataMessage = 0x66,
        SendBigData = 0x67,
        EmbbedSingleData = 150,

        //查询返回的信息
        EventDataResponse = 0x2716,
        FileListResponse = 0x2718,
        FileDataResponse = 0x2719,   //典型请求包
        HistDataDayResponse = 0x2725,
        HistDataMonthResponse = 0x2726,
        HistDataYearResponse = 0x2727,
        GetServerFileConfResponse = 0x2721,   //典型响应包
        FaultStatisticResponse = 10030,

        //2017.8.6 诊断服务
        CldQuickConfirmReq = 0x29,

        //云平台维护类协议信息
        CldBuildMaintainReq = 49,   
        CldMaintainListReq = 50,
        CldMaintainDataReq = 51,
        CldSubmitMaintainDataReq = 52,
        CldMaintainEventLogReq = 53,
        CldMaintainWaveListReq = 54,
        CldMaintainWaveDataReq = 55,
        CldMaintainAppendixListReq = 56,
        CldMaintainAppendixDataReq = 57,
        CldMaintainImageDataReq = 58,

        //领航新增
        CldOverviewParamReq = 60,

        CldGetParamRelationReq = 61,
        CldSetParamRelationReq = 62,

        CldGetCompanyListReq = 63,
        CldSetCompanyListReq = 64,

        CldGetWFListReq = 65,
        CldSetWFListReq = 66,

        CldGetFanListReq = 67,
        CldSetFanListReq = 68,

        CldRegisterReq = 70,
        /// <summary>
        /// Members without an initializer count up from the previous one, so CldLogin is 71 and
        /// CldSetUserPmsMsgmap is 79. Inserting a member here shifts every later value.
        /// </summary>
        CldLogin,
        CldGetUserInfoReq,
        CldChangeUserInfoReq,
        CldConfirmUserRole,
        CldLogout,
        CldGetGroupInfoReq,
        CldSetUserGroup,
        CldSetUserRolePms,
        CldSetUserPmsMsgmap,

        /// <summary>
        /// Maintenance replies are the request plus 10000, so CldMaintainListReq (50) gives 10050.
        /// 10052 is absent because CldSubmitMaintainDataReq has no reply member.
        /// </summary>
        CldMaintainListResp = 10050,   
        CldMaintainDataResp = 10051,    
        CldMaintainEventLogResp = 10053,
        CldMaintainWaveListResp = 10054,
        CldMaintainWaveDataResp = 10055,  
        CldMaintainAppendixListResp = 10056,
        CldMaintainAppendixDataResp = 10057,
        CldMaintainImageDataResp = 10058,

        CldGetCompanyListResp = 10063,
        CldGetWFListResp = 10065,
        CldGetFanListResp = 10067,

        CldGetUserInfoResp = 10072,
        CldChangeUserInfoResp = 10073,
        CldGetGroupInfoResp = 10076,
        //应答为请求 + 10000
        HEART_BEAT = 10002,
        LoginResponse = 10003,
        ReportWindFieldPara = 10004,
        GetServerConfigResponse = 10015,
        GetAdapterCfgResponse = 10027,
        SetAdapterCfgResponse = 10028,
        GetUserInfoResponse = 10032,
        SetUserInfoResponse = 10033,
        GetPowerTrendChartResponse = 10034,
        /// <summary>
        /// CldQuickConfirmReq is 0x29, or 41, and adding 10000 gives 10041.
        /// </summary>
        SELTEDOR_CONFIRM_REMOTING_RESPONSE = 10041,
        SendBigDataResponse = 10103,
        SELTEDOR_GET_OVERVIEWPARAM_DATA_RESPONSE = 10060,
        SELTEDOR_GET_PARAMRELATION_DATA_RESPONSE = 10061,
        SELTEDOR_SET_PARAMRELATION_DATA_RESPONSE = 10062,
        SELTEDOR_REGISTER_USER_INFO_RESPONSE = 10070,
        SELTEDOR_LOGIN_USER_INFO_RESPONSE = 10071,
        SELTEDOR_CONFIRM_USERROLE_INFO_RESPONSE = 10074,
        SELTEDOR_LOGOUT_INFO_RESPONSE = 10075,
        SELTEDOR_SET_USERGROUP_RESPONSE = 10077,
        SELTEDOR_SET_USERROLE_PERMISSION_RESPONSE = 10078,
        SELTEDOR_SET_USERPERMISSION_MSGMAP_RESPONSE = 10079,
    }
}
