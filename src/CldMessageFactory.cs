/*
 * Turns a numeric response type code into a new, empty response object of the class registered for
 * it. The static constructor fills typedic once, before first use. CreateMessage casts the code to
 * CldMessageType, looks it up there and creates the mapped class through its parameterless
 * constructor. Codes without an entry give null, so callers must check the result before using it.
 * Because typedic is a public static field, entries added or removed through it change what every
 * later CreateMessage call returns.
 */
using System;


namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// CldMessage消息工厂类
    /// </summary>
    public static class CldMessageFactory
    {
        /// <summary>
        /// Maps a response type code to the class instantiated for it. Several codes share one
        /// class (for example ST_SELTEDOR_NEW_NOTICE_MSG), so the class alone does not identify the
        /// code.
        /// </summary>
        static public System.Collections.Generic.Dictionary<CldMessageType, Type> typedic;

        /// <summary>
        /// Dictionary.Add throws on a repeated key. Registering a code twice here makes the type
        /// initializer fail, and every later use of the factory then throws
        /// TypeInitializationException. So each code appears once, while one class may appear under
        /// many codes.
        /// </summary>
        static CldMessageFactory()
        {
            typedic = new System.Collections.Generic.Dictionary<CldMessageType, Type>();
            // Pairs are used exactly as written, and a key's name need not match its class.
            // SELTEDOR_ERROR_MSG yields SELTEDOR_NOTICE_MSG, and SELTEDOR_GET_USER_ROLE_RESPONSE
            // yields SELTEDOR_CHANGE_USER_INFO_RESPONSE, so trace a code through this table, not
            // by its name.
            typedic.Add(CldMessageType.SELTEDOR_ERROR_MSG, typeof(SELTEDOR_NOTICE_MSG));
            // Seventeen codes in this table map to ST_SELTEDOR_NEW_NOTICE_MSG. The returned object
            // keeps no record of which code selected it, so a caller that needs to tell them apart
            // must keep the code it passed in.
            typedic.Add(CldMessageType.SELTEDOR_INITIAL_STATE_RESPONSE, typeof(ST_SELTEDOR_NEW_NOTICE_MSG));
            // SELTEDOR_LOGIN_USER_INFO_RESPONSE is likewise shared, here and by
            // SELTEDOR_DEL_USER_RESPONSE.
            typedic.Add(CldMessageType.SELTEDOR_DEL_USERGROUP_RESPONSE, typeof(SELTEDOR_LOGIN_USER_INFO_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_REQUEST_CHANGE_TIME, typeof(ST_SELTEDOR_NEW_NOTICE_MSG));
            typedic.Add(CldMessageType.SELTEDOR_DEL_USER_RESPONSE, typeof(SELTEDOR_LOGIN_USER_INFO_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_ADD_USER_RESPONSE, typeof(ST_SELTEDOR_NEW_NOTICE_MSG));
            typedic.Add(CldMessageType.SELTEDOR_ADD_USERGROUP_RESPONSE, typeof(ST_SELTEDOR_HVC_GET_USER_ROLE_RESULTS));
            typedic.Add(CldMessageType.SELTEDOR_MODIFY_USER_RESPONSE, typeof(ST_SELTEDOR_NEW_NOTICE_MSG));
            typedic.Add(CldMessageType.SELTEDOR_MODIFY_USERGROUP_RESPONSE, typeof(ST_SELTEDOR_HVC_GET_USERGRP_ROLE_RESULTS));
            typedic.Add(CldMessageType.SELTEDOR_UPDATE_STRATEGY_RESPONSE, typeof(ST_SELTEDOR_NEW_NOTICE_MSG));
            typedic.Add(CldMessageType.SELTEDOR_GET_USER_INFO_RESPONSE, typeof(SELTEDOR_GET_USER_INFO_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_GET_USER_ROLE_RESPONSE, typeof(SELTEDOR_CHANGE_USER_INFO_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_UPDATE_FINISHED_RESPONSE, typeof(SELTEDOR_LOGOUT_INFO_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_GET_USERGRP_INFO_RESPONSE, typeof(SELTEDOR_GET_GROUP_INFO_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_SET_USERGROUP_RESPONSE, typeof(SELTEDOR_SET_USERGROUP_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_CHANGE_USER_STATE_RESPONSE, typeof(ST_SELTEDOR_NEW_NOTICE_MSG));
            typedic.Add(CldMessageType.SELTEDOR_SET_USERPERMISSION_MSGMAP_RESPONSE, typeof(SELTEDOR_SET_USERPERMISSION_MSGMAP_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_CFG_GET_SERVERSOFTWAREVER_RESPONSE, typeof(SELTEDOR_CFG_GET_SERVERSOFTWAREVER_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_GET_CFG_SERVER_RESPONSE, typeof(CFG_GET_CLOUDSERVER_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_CFG_GET_SYSVER_RESPONSE, typeof(SELTEDOR_CFG_GET_WFSYSVER_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_CFG_GET_ALLCFGFILE_RESPONSE, typeof(SELTEDOR_CFG_GET_WFCFGFILE_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_GET_WFADAPTER_RESPONSE, typeof(SELTEDOR_GET_WFADAPTER_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_REQUEST_QUIRKLY_ANALYSIS, typeof(ST_SELTEDOR_NEW_NOTICE_MSG));
            typedic.Add(CldMessageType.SELTEDOR_GET_COMPANYLIST_RESPONSE, typeof(SELTEDOR_GET_COMPANYLIST_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_UPDATE_COMPANY_RESPONSE, typeof(ST_SELTEDOR_NEW_NOTICE_MSG));
            typedic.Add(CldMessageType.SELTEDOR_GET_WINDFIELDLIST_RESPONSE, typeof(SELTEDOR_GET_WINDFIELDLIST_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_UPDATE_WINDFIELD_RESPONSE, typeof(ST_SELTEDOR_NEW_NOTICE_MSG));
            typedic.Add(CldMessageType.SELTEDOR_GET_WINDTURBINELIST_RESPONSE, typeof(SELTEDOR_GET_WINDTURBINELIST_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_UPDATE_WINDTURBINE_RESPONSE, typeof(ST_SELTEDOR_NEW_NOTICE_MSG));
            typedic.Add(CldMessageType.SELTEDOR_GET_PARAMRELATION_DATA_RESPONSE, typeof(SELTEDOR_GET_PARAMRELATION_DATA_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_UPDATE_PARAMRELATION_RESPONSE, typeof(ST_SELTEDOR_NEW_NOTICE_MSG));
            typedic.Add(CldMessageType.SELTEDOR_UPDATE_EPITOT_RESPONSE, typeof(ST_SELTEDOR_NEW_NOTICE_MSG));
            typedic.Add(CldMessageType.SELTEDOR_GET_EVENLOG_RESPONSE, typeof(SELTEDOR_GET_EVENLOG_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_GET_FAULTOSC_LIST_RESPONSE, typeof(SELTEDOR_GET_FAULTOSC_LIST_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_GET_FAULTOSC_DATA_RESPONSE, typeof(SELTEDOR_GET_FAULTOSC_DATA_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_GET_ALLPARAMS_LIST_RESPONSE, typeof(SELTEDOR_GET_ALLPARAMS_LIST_RESULTS));
            typedic.Add(CldMessageType.SELTEDOR_GET_ALLPARAMS_DATA_RESPONSE, typeof(SELTEDOR_GET_ALLPARAMS_DATA_RESULTS));
            typedic.Add(CldMessageType.SELTEDOR_GET_FAULTOSC_TRANSFER_RESPONSE, typeof(GetFaultDataPackageResponse));
            typedic.Add(CldMessageType.SELTEDOR_GET_OVERVIEWPARAM_DATA_RESPONSE, typeof(SELTEDOR_GET_OVERVIEWPARAM_DATA_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_GET_WINDFILED_VIEWPARAM_RESPONSE, typeof(SELTEDOR_GET_WINDFIELD_VIEWPARAM_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_GET_CONV_ALLPARAM_RESPONSE, typeof(SELTEDOR_GET_CONV_ALLPARAM_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_GET_ACTIVEPOWER_CURVE_RESPONSE, typeof(SELTEDOR_GET_ACTIVEPOWER_CURVE_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_GET_FAULTSTATISTICSDATA_RESPONSE, typeof(SELTEDOR_GET_FAULTSTATISTICSDATA_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_UPDATE_MAINTENANCE_ALARM_RESPONSE, typeof(ST_SELTEDOR_NEW_NOTICE_MSG));
            typedic.Add(CldMessageType.SELTEDOR_MAINTENANCE_GET_LIST_RESPONSE, typeof(SELTEDOR_MAINTENANCE_GET_LIST_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_MAINTENANCE_GET_DATA_RESPONSE, typeof(SELTEDOR_MAINTENANCE_GET_DATA_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_UPDATE_MAINTENANCE_ALARM_MS_RESPONSE, typeof(ST_SELTEDOR_NEW_NOTICE_MSG));
            typedic.Add(CldMessageType.SELTEDOR_MAINTENANCE_GET_APPENDIX_LIST_RESPONSE, typeof(SELTEDOR_MAINTENANCE_GET_APPENDIX_LIST_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_MAINTENANCE_GET_APPENDIX_DATA_RESPONSE, typeof(SELTEDOR_MAINTENANCE_GET_APPENDIX_DATA_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_REPORT_INSPECTION_INFO, typeof(ST_SELTEDOR_NEW_NOTICE_MSG));
            typedic.Add(CldMessageType.SELTEDOR_REPORT_STRATEGY_PURPOSE, typeof(ST_SELTEDOR_NEW_NOTICE_MSG));
            typedic.Add(CldMessageType.SELTEDOR_REPORT_STRATEGY_RESULT, typeof(ST_SELTEDOR_NEW_NOTICE_MSG));
            typedic.Add(CldMessageType.SELTEDOR_MAINTENANCE_CFG_DEFAULT_ROLE_RESPONSE, typeof(ST_MAINTENANCE_SET_DEFAULT_ROLE_ACK));
            typedic.Add(CldMessageType.SELTEDOR_MAINTENANCE_CFG_WINDLOSTEL_RESPONSE, typeof(ST_M_GET_MULTI_MODEL_DEFAULT_PERMITED_VISITOR_ACK));
            typedic.Add(CldMessageType.SELTEDOR_MS_MANAGE_GET_IMF_RESPONSE, typeof(SELTEDOR_GET_DIAGNOSIS_LIST_RESPONSE));
            typedic.Add(CldMessageType.SELTEDOR_MS_MANAGE_GET_IIMF_RESPONSE, typeof(SELTEDOR_GET_DIAGNOSIS_DATA_RESPONSE));

            //历史消息
            typedic.Add(CldMessageType.SELTEDOR_GET_HIST_TENDENCY_CHART_RESPONSE, typeof(HISTORYSERVER_GET_HIST_TENDENCY_CHART_RESPONSE));
        }

        /// <summary>
        /// Each call creates a new instance through Activator. For example, the value of
        /// SELTEDOR_GET_EVENLOG_RESPONSE gives a new SELTEDOR_GET_EVENLOG_RESPONSE. A code with no
        /// entry leaves responseType null and returns null.
        /// </summary>
        static public IResponse CreateMessage(ushort mtype)
        {
            // Casting a ushort to the enum never throws. A value with no named member is still a
            // valid key; it simply misses the table.
            CldMessageType cldmtype = (CldMessageType)mtype;
            IResponse message = null;
            System.Type responseType = null;
            if (typedic.ContainsKey(cldmtype))
            {
                responseType = typedic[cldmtype];
            }
            if (responseType != null)
            {
                // Activator.CreateInstance needs a public parameterless constructor on the mapped
                // class and throws MissingMethodException without one. If the class does not
                // implement IResponse, the as cast yields null instead of throwing, so that case
                // also returns null.
                message = Activator.CreateInstance(responseType) as IResponse;
            }
            return message;
        }
    }
}
