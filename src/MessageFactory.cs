/*
 * Maps wire message codes to the classes that parse them, so incoming data can be turned into the
 * right response object. The static constructor fills the table once, before any use of the class;
 * CreateMessage then casts the raw 16-bit code to MessageType, looks it up and builds an instance
 * through the type's parameterless constructor. A code with no entry produces null instead of an
 * error, and the caller decides what to do with it.
 */
namespace Zaltetec.Monitoring.Client
{
    using System;
    using System.Collections.Generic;

    public static class MessageFactory
    {
        /// <summary>
        /// Public and writable, so other code can add or replace mappings after start-up;
        /// CreateMessage uses whatever the table holds at the time of the call.
        /// </summary>
        public static Dictionary<MessageType, Type> typedic = new Dictionary<MessageType, Type>();

        /// <summary>
        /// Dictionary.Add throws on a repeated key, so registering the same MessageType twice here
        /// would make the type initializer fail, and every later use of MessageFactory would throw
        /// TypeInitializationException. Each mapped type needs a public parameterless constructor
        /// and must implement IResponse for CreateMessage to return an instance of it.
        /// </summary>
        static MessageFactory()
        {
            typedic.Add(MessageType.LoginResponse, typeof(LoginResponse));
            typedic.Add(MessageType.Login, typeof(InitialConnectMessage));
            typedic.Add(MessageType.ReportWindFieldPara, typeof(WindfieldDataMessage));
            typedic.Add(MessageType.WFRealData, typeof(WindFieldRealTimeReport));
            typedic.Add(MessageType.InvComSts, typeof(InvComstsResponse));
            typedic.Add(MessageType.HEART_BEAT, typeof(HeartBeat));
            typedic.Add(MessageType.BigDataMessage, typeof(BigMessage));
            typedic.Add(MessageType.SendBigDataResponse, typeof(SendBigDataResponse));
            typedic.Add(MessageType.EventReq, typeof(EventRecordDataAck));
            typedic.Add(MessageType.EventDataResponse, typeof(EventRecordDataResponse));
            typedic.Add(MessageType.FileListResponse, typeof(FileListResponse));
            typedic.Add(MessageType.FileDataResponse, typeof(FileDataResponse));
            typedic.Add(MessageType.HistDataDayResponse, typeof(HistDataDayResponse));
            typedic.Add(MessageType.HistDataMonthResponse, typeof(HistDataMonthResponse));
            typedic.Add(MessageType.HistDataYearResponse, typeof(HistDataYearResponse));
            typedic.Add(MessageType.ConfigChanged, typeof(ConfigChangedReport));
            typedic.Add(MessageType.GetAdapterCfgResponse, typeof(GetAdapterCfgResponse));
            typedic.Add(MessageType.SetAdapterCfgResponse, typeof(SetAdapterCfgResponse));
            typedic.Add(MessageType.GetServerConfigResponse, typeof(GetServerConfigResponse));
            typedic.Add(MessageType.GetServerFileConfResponse, typeof(GetServerFileConfResponse));
            typedic.Add(MessageType.FaultStatisticResponse, typeof(SELTEDOR_GET_FAULTSTATISTICSDATA_RESPONSE));
            typedic.Add(MessageType.CopyRightInfoReport, typeof(CopyRightInfoReport));
            typedic.Add(MessageType.GetUserInfoResponse, typeof(GetUserInfoResponse));
            typedic.Add(MessageType.SetUserInfoResponse, typeof(SetUserInfoResponse));
            typedic.Add(MessageType.GetPowerTrendChartResponse, typeof(GetPowerTrendChartResponse));
            typedic.Add(MessageType.CldMaintainListResp, typeof(SELTEDOR_MAINTENANCE_GET_LIST_RESPONSE));
            typedic.Add(MessageType.CldMaintainDataResp, typeof(SELTEDOR_MAINTENANCE_GET_DATA_RESPONSE));
            typedic.Add(MessageType.CldMaintainEventLogResp, typeof(SELTEDOR_MAINTENANCE_GET_EVENLOG_RESPONSE));
            typedic.Add(MessageType.CldMaintainWaveListResp, typeof(SELTEDOR_MAINTENANCE_GET_FAULTOSC_LIST_RESPONSE));
            typedic.Add(MessageType.CldMaintainWaveDataResp, typeof(SELTEDOR_MAINTENANCE_GET_FAULTOSC_DATA_RESPONSE));
            typedic.Add(MessageType.CldMaintainAppendixListResp, typeof(SELTEDOR_MAINTENANCE_GET_APPENDIX_LIST_RESPONSE));
            typedic.Add(MessageType.CldMaintainAppendixDataResp, typeof(SELTEDOR_MAINTENANCE_GET_APPENDIX_DATA_RESPONSE));
            typedic.Add(MessageType.CldMaintainImageDataResp, typeof(SELTEDOR_MAINTENANCE_GET_ALLPARAMS_DATA_RESPONSE));
            typedic.Add(MessageType.SELTEDOR_GET_PARAMRELATION_DATA_RESPONSE, typeof(SELTEDOR_GET_PARAMRELATION_DATA_RESPONSE));
            typedic.Add(MessageType.SELTEDOR_SET_PARAMRELATION_DATA_RESPONSE, typeof(SELTEDOR_SET_PARAMRELATION_DATA_RESPONSE));
            typedic.Add(MessageType.CldGetCompanyListResp, typeof(SELTEDOR_GET_COMPANYLIST_RESPONSE));
            typedic.Add(MessageType.CldGetWFListResp, typeof(SELTEDOR_GET_WINDFIELDLIST_RESPONSE));
            typedic.Add(MessageType.CldGetFanListResp, typeof(SELTEDOR_GET_WINDTURBINELIST_RESPONSE));
            typedic.Add(MessageType.SELTEDOR_GET_OVERVIEWPARAM_DATA_RESPONSE, typeof(SELTEDOR_GET_OVERVIEWPARAM_DATA_RESPONSE));
            typedic.Add(MessageType.SELTEDOR_REGISTER_USER_INFO_RESPONSE, typeof(SELTEDOR_REGISTER_USER_INFO_RESPONSE));
            typedic.Add(MessageType.SELTEDOR_LOGIN_USER_INFO_RESPONSE, typeof(SELTEDOR_LOGIN_USER_INFO_RESPONSE));
            typedic.Add(MessageType.CldGetUserInfoResp, typeof(SELTEDOR_GET_USER_INFO_RESPONSE));
            typedic.Add(MessageType.CldChangeUserInfoResp, typeof(SELTEDOR_CHANGE_USER_INFO_RESPONSE));
            typedic.Add(MessageType.SELTEDOR_CONFIRM_USERROLE_INFO_RESPONSE, typeof(SELTEDOR_CONFIRM_USERROLE_INFO_RESPONSE));
            typedic.Add(MessageType.SELTEDOR_LOGOUT_INFO_RESPONSE, typeof(SELTEDOR_LOGOUT_INFO_RESPONSE));
            typedic.Add(MessageType.SELTEDOR_SET_USERGROUP_RESPONSE, typeof(SELTEDOR_SET_USERGROUP_RESPONSE));
            typedic.Add(MessageType.SELTEDOR_CONFIRM_REMOTING_RESPONSE, typeof(CldQuickConfirmResponse));
            typedic.Add(MessageType.CldGetGroupInfoResp, typeof(SELTEDOR_GET_GROUP_INFO_RESPONSE));
            typedic.Add(MessageType.SELTEDOR_SET_USERROLE_PERMISSION_RESPONSE, typeof(SELTEDOR_SET_USERROLE_PERMISSION_RESPONSE));
            typedic.Add(MessageType.SELTEDOR_SET_USERPERMISSION_MSGMAP_RESPONSE, typeof(SELTEDOR_SET_USERPERMISSION_MSGMAP_RESPONSE));
        }

        public static IResponse CreateMessage(ushort mtype)
        {
            // Casting a number that is not a named enum value does not throw; it simply finds no
            // entry in the table below.
            MessageType type = (MessageType)mtype;
            IResponse response = null;
            Type responseType = null;
            // A code with no registered type leaves responseType null, so the method returns null
            // without creating anything.
            if (typedic.ContainsKey(type))
            {
                responseType = typedic[type];
            }
            if (responseType != null)
            {
                // Activator.CreateInstance calls the public parameterless constructor, and the as
                // cast gives null instead of throwing if the mapped type does not implement
                // IResponse, so null covers both unknown codes and such mismatches.
                response = Activator.CreateInstance(responseType) as IResponse;
            }
            // The object is new on every call and holds no data until the caller fills it; the
            // response classes shown do this in their Read methods.
            return response;
        }
    }
}
