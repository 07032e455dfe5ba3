/*
 * Assigns ushort codes to the requests and replies of the cloud protocol. Requests fall into
 * service bands, each opened by a MIN member and closed by a MAX member that act as markers rather
 * than messages: management 50 to 86, history 200 to 399, real-time 400 to 406, statistics 600 to
 * 602, maintenance 800 to 815, and diagnosis 2000 to 2004. The configuration requests 70 to 85 sit
 * inside the management band, and the notice and heartbeat codes 1 to 3 sit below all bands.
 * Replies lie above 10000 and are mostly written as their request member plus 10000, so
 * renumbering a request also moves its reply. No two members share a value.
 */
namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 云类消息类型
    /// </summary>
    public enum CldMessageType : ushort
    {
        /// <summary>
        /// 公告请求
        /// </summary>
        SELTEDOR_NOTICE_MSG_REQ = 1,

        /// <summary>
        /// 心跳
        /// </summary>
        SELTEDOR_HEARTBEAT_MSG = 2,

        /// <summary>
        /// 新公告
        /// </summary>
        SELTEDOR_NEW_NOTICE = 3,

        #region 管理服务类消息
        /// <summary>
        /// 管理服务类最小消息类型定义（确定消息类型时使用）
        /// </summary>
        E_MGRSERVER_MIN_MSGTYPE = 50,

        /// <summary>
        /// 登录
        /// </summary>
        E_USERMGR_LOGIN_USER_INFO_REQ = 51,

        /// <summary>
        /// 注册
        /// </summary>
        E_USERMGR_REGISTER_USER_INFO_REQ = 52,

        /// <summary>
        /// 获取用户个人信息
        /// </summary>
        E_USERMGR_GET_USER_INFO_REQ = 53,

        /// <summary>
        /// 修改个人信息
        /// </summary>
        E_USERMGR_CHANGE_USER_INFO_REQ = 54,

        /// <summary>
        /// 登出
        /// </summary>
        E_USERMGR_LOGOUT_INFO_REQ    = 55,

        /// <summary>
        /// 获取用户组列表
        /// </summary>
        E_USERMGR_GET_GROUP_INFO_REQ = 56,

        /// <summary>
        /// 设置用户组
        /// </summary>
        E_USERMGR_SET_USERGROUP_REQ    = 57,

        /// <summary>
        /// 设置用户权限
        /// </summary>
        E_USERMGR_SET_USERROLE_PERMISSION_REQ    = 58,

        /// <summary>
        /// 设置用户100004权限
        /// </summary>
        E_USERMGR_SET_USERPERMISSION_MSGMAP_REQ    = 59,

        /// <summary>
        /// 校验手机号
        /// </summary>
        E_USERMGR_CHECK_PHONENUMBER_VALID_REQ    = 60,

        /// <summary>
        /// 设置密码
        /// </summary>
        E_USERMGR_SET_NEWPASSSWORD_REQ    = 61,

        /// <summary>
        ///  2017.8.1 新增
        /// </summary>
        E_HVC_USERMGR_LOGIN_USER_INFO_REQ     = 62,

        /// <summary>
        ///  2017.8.1 新增
        /// </summary>
        E_HVC_USERMGR_REGISTER_USER_INFO_REQ  = 63,

        /// <summary>
        /// 2017.9.12 获取用户组的角色类型（单机控制权限管理）
        /// </summary>
        E_HVC_USERMGR_GET_USER_ROLE_REQ = 64, 

        /// <summary>
        /// 2017.9.12 设置用户组的角色类型（单机控制权限管理）
        /// </summary>
        E_HVC_USERMGR_SET_USER_ROLE_REQ = 65, 

        /// <summary>
        /// 2017.9.12 获取用户组所属的角色类型（单机控制权限管理）
        /// </summary>
        E_HVC_USERMGR_GET_USERGRP_ROLE_REQ = 66, 

        /// <summary>
        /// 2017.9.12 设置用户组所属的角色类型（单机控制权限管理）
        /// </summary>
        E_HVC_USERMGR_SET_USERGRP_ROLE_REQ = 67,

        #region 配置服务类消息
        /// <summary>
        /// 获取服务器软件版本
        /// </summary>
        E_CFG_GET_SERVERSOFTWAREVER_REQ = 70,

        /// <summary>
        /// 获取云平台配置
        /// </summary>
        E_CFG_GET_CLOUDSERVER_REQ = 71,

        /// <summary>
        /// 获取WF配置
        /// </summary>
        E_CFG_GET_WFSERVER_REQ = 72,

        /// <summary>
        /// 获取WF配置文件
        /// </summary>
        E_CFG_GET_WFCFGFILE_REQ = 73,

        /// <summary>
        /// 设置WF配置文件
        /// </summary>
        E_CFG_SET_WFCFGFILE_REQ = 74,

        /// <summary>
        /// 获取WF组态
        /// </summary>
        E_CFG_GET_WFADAPTER_REQ = 75,

        /// <summary>
        /// 设置WF组态
        /// </summary>
        E_CFG_SET_WFADAPTER_REQ = 76,

        /// <summary>
        /// 获取公司列表
        /// </summary>
        E_CFG_GET_COMPANYLIST_REQ = 77,

        /// <summary>
        /// 设置公司列表
        /// </summary>
        E_CFG_SET_COMPANYLIST_REQ = 78,

        /// <summary>
        /// 获取风电场列表
        /// </summary>
        E_CFG_GET_WINDFIELDLIST_REQ = 79,

        /// <summary>
        /// 设置风电场列表
        /// </summary>
        E_CFG_SET_WINDFIELDLIST_REQ = 80,

        /// <summary>
        /// 获取风机列表
        /// </summary>
        E_CFG_GET_WINDTURBINELIST_REQ = 81,

        /// <summary>
        /// 设置风机列表
        /// </summary>
        E_CFG_SET_WINDTURBINELIST_REQ = 82,

        /// <summary>
        /// 获取参数关系数据
        /// </summary>
        E_CFG_GET_PARAMRELATION_DATA_REQ = 83,

        /// <summary>
        /// 设置参数关系数据
        /// </summary>
        E_CFG_SET_PARAMRELATION_DATA_REQ = 84,

        /// <summary>
        /// 2017.11.20 获取lincense权限信息
        /// </summary>
        E_SYS_GET_LICENSE_INFO_REQ = 85,
        #endregion

        /// <summary>
        /// 管理服务类最大消息类型定义（确定消息类型时使用）
        /// </summary>
        E_MGRSERVER_MAX_MSGTYPE = 86,
        #endregion 

        #region 历史服务类消息
        /// <summary>
        /// 历史服务类最小消息类型定义（确定消息类型时使用）
        /// </summary>
        E_HISTORYSERVER_MIN_MSGTYPE = 200,

        /// <summary>
        /// 请求历史事件数据
        /// </summary>
        E_HISTORYSERVER_GET_EVENLOG_REQ = 201,

        /// <summary>
        /// 获取波形文件记录列表
        /// </summary>
        E_HISTORYSERVER_GET_FAULTOSC_LIST_REQ = 202,

        /// <summary>
        /// 获取波形文件数据
        /// </summary>
        E_HISTORYSERVER_GET_FAULTOSC_DATA_REQ = 203,

        /// <summary>
        /// 获取普通数据记录列表
        /// </summary>
        E_HISTORYSERVER_GET_ALLPARAMS_LIST_REQ = 204,

        /// <summary>
        /// 获取普通数据文件
        /// </summary>
        E_HISTORYSERVER_GET_ALLPARAMS_DATA_REQ = 205,

        /// <summary>
        /// 历史数据数据包(每片最大5100)
        /// </summary>
        E_HISTORYSERVER_GET_DATA_PACKET_REQ = 206,

        /// <summary>
        /// 获取历史趋势图数据
        /// </summary>
        E_HISTORYSERVER_GET_HIST_TENDENCY_CHART_REQ = 207,

        /// <summary>
        /// 历史服务类最大消息类型定义（确定消息类型时使用）
        /// </summary>
        E_HISTORYSERVER_MAX_MSGTYPE = 399,
        #endregion 

        #region 实时服务类消息
        /// <summary>
        /// 实时服务类最小消息类型定义（确定消息类型时使用）
        /// </summary>
        E_RTSERVER_MIN_RT_MSGTYPE = 400,

        /// <summary>
        /// 领航主页参数设置数据
        /// </summary>
        E_RTSERVER_GET_OVERVIEWPARAM_DATA_REQ = 401,

        /// <summary>
        /// 风场界面参数
        /// </summary>
        E_RTSERVER_GET_WINDFIELD_VIEWPARAM_REQ = 402,

        /// <summary>
        /// 风机界面参数
        /// </summary>
        E_RTSERVER_GET_CONV_ALLPARAM_REQ = 403,

        /// <summary>
        /// 功率曲线
        /// </summary>
        E_RTSERVER_GET_ACTIVEPOWER_CURVE_REQ = 404,

        /// <summary>
        /// 备用
        /// </summary>
        E_RTSERVER_HWM_PROTOCAL_INTERNEL = 405,

        /// <summary>
        /// 实时服务类最大消息类型定义（确定消息类型时使用）
        /// </summary>
        E_RTSERVER_MAX_RT_MSGTYPE = 406,
        #endregion 

        #region 统计服务类消息
        /// <summary>
        /// 统计服务类最小消息类型定义（确定消息类型时使用）
        /// </summary>
        E_STATISTICSDATA_MIN_MSGTYPE = 600,

        /// <summary>
        /// 获取故障统计数据
        /// </summary>
        E_STATISTICSDATA_GET_FAULTSTATISTICSDATA_REQ = 601,

        /// <summary>
        /// 统计服务类最大消息类型定义（确定消息类型时使用）
        /// </summary>
        E_STATISTICSDATA_MAX_MSGTYPE = 602,
        #endregion

        #region 单机维护类消息
        /// <summary>
        /// 维护类最小消息类型定义（确定消息类型时使用）
        /// </summary>
        E_MAINTENANCE_MIN_MSGTYPE = 800,   

        /// <summary>
        /// 通用数据传输包
        /// </summary>
        E_MAINTENANCE_DATA_PACKET = 801,

        /// <summary>
        /// 创建维护请求
        /// </summary>
        E_MAINTENANCE_BUILD_REQ = 802,

        /// <summary>
        /// 故障列表查询
        /// </summary>
        E_MAINTENANCE_GET_LIST_REG = 803,

        /// <summary>
        /// 故障详情查询
        /// </summary>
        E_MAINTENANCE_GET_DATA_REQ = 804,

        /// <summary>
        /// 维护数据保存
        /// </summary>
        E_MAINTENANCE_SUBMIT_DATA = 805,

        /// <summary>
        /// 获取列表
        /// </summary>
        E_MAINTENANCE_GET_APPENDIX_LIST_REQ = 806,

        /// <summary>
        /// 获取附件
        /// </summary>
        E_MAINTENANCE_GET_APPENDIX_DATA_REQ =807,
    

        /// <summary>
        /// 设置用户名和角色类型
        /// </summary>
        E_MAINTENANCE_SET_ROLE_REQ = 808,

        /// <summary>
        /// 设置风电场列表
        /// </summary>
        E_MAINTENANCE_SET_WIND_FIELD_REQ = 809,

        /// <summary>
        /// 获取风电场列表
        /// </summary>
        E_MAINTENANCE_GET_WIND_FIELD_INFO_REQ = 810,

        /// <summary>
        /// 默认的角色类型
        /// </summary>
        E_MAINTENANCE_SET_DEFAULT_ROLE_REQ =811,

        /// <summary>
        /// 默认的访问用户
        /// </summary>
        E_MAINTENANCE_SET_DEFAULT_PERMITED_VISITOR_REQ =812,


        /// <summary>
        /// 获取默认角色类型
        /// </summary>
        E_MAINTENANCE_GET_DEFAULT_ROLE_REQ =813,

        /// <summary>
        /// 获取默认可访问用户
        /// </summary>
        E_MAINTENANCE_GET_DEFAULT_PERMITED_VISITOR_REQ =814,

        /// <summary>
        /// 维护类最大消息类型定义（确定消息类型时使用）
        /// </summary>   
        E_MAINTENANCE_MAX_MSGTYPE = 815,
        #endregion         

        #region 诊断模块类消息
        /// <summary>
        /// 诊断模块类最小消息类型定义（确定消息类型时使用）
        /// </summary>
        E_DIAGNOSIS_MIN_MSGTYPE = 2000,   
   
        /// <summary>
        /// 诊断结果查询
        /// </summary>
        E_DIAGNOSIS_GET_LIST_REQ  =2001,

        /// <summary>
        /// 诊断结果数据查询
        /// </summary>
        E_DIAGNOSIS_GET_DATA_REQ = 2002,

        /// <summary>
        /// 诊断结果用户确认查询
        /// </summary>
        E_DIAGNOSIS_SET_USER_CONFIRM_REQ = 2003,

        /// <summary>
        /// 诊断模块类最大消息类型定义（确定消息类型时使用）
        /// </summary>   
        E_DIAGNOSIS_MAX_MSGTYPE = 2004,
        #endregion

        #region 应答消息
        // 应答为对应请求 + 10000；没有对应请求的，取本服务范围内未用的值 + 10000。
        // 通用消息
        SELTEDOR_ERROR_MSG = 10004,
        /// <summary>
        /// Like SELTEDOR_ERROR_MSG just above, these general replies are literal codes. No request
        /// member holds 5, 6 or 7, so 10005 to 10007 follow the unused-value-plus-10000 rule.
        /// </summary>
        SELTEDOR_INITIAL_STATE_RESPONSE = 10005,
        SELTEDOR_REQUEST_CHANGE_TIME = 10006,
        SELTEDOR_REQUEST_QUIRKLY_ANALYSIS = 10007,
        // 管理服务类应答
        SELTEDOR_GET_USER_INFO_RESPONSE = E_USERMGR_GET_USER_INFO_REQ + 10000,
        /// <summary>
        /// Derived replies move with their request. E_USERMGR_GET_GROUP_INFO_REQ is 56, so this is
        /// 10056. Editing the request's value renumbers this reply without any change on this line.
        /// </summary>
        SELTEDOR_GET_USERGRP_INFO_RESPONSE = E_USERMGR_GET_GROUP_INFO_REQ + 10000,
        /// <summary>
        /// Set user group is 57, so this reply is 10057. E_USERMGR_SET_USERROLE_PERMISSION_REQ (58)
        /// has no matching reply member in this enum.
        /// </summary>
        SELTEDOR_SET_USERGROUP_RESPONSE = E_USERMGR_SET_USERGROUP_REQ + 10000,
        /// <summary>
        /// Takes 59 plus 10000, giving 10059.
        /// </summary>
        SELTEDOR_SET_USERPERMISSION_MSGMAP_RESPONSE = E_USERMGR_SET_USERPERMISSION_MSGMAP_REQ + 10000,
        /// <summary>
        /// Built on the role query of the second user-management group. 64 plus 10000 gives 10064.
        /// The neighbouring set and group-role requests 65 to 67 have no reply members.
        /// </summary>
        SELTEDOR_GET_USER_ROLE_RESPONSE = E_HVC_USERMGR_GET_USER_ROLE_REQ + 10000,
        /// <summary>
        /// Configuration replies begin here. E_CFG_GET_SERVERSOFTWAREVER_REQ is 70, so the reply is
        /// 10070.
        /// </summary>
        SELTEDOR_CFG_GET_SERVERSOFTWAREVER_RESPONSE = E_CFG_GET_SERVERSOFTWAREVER_REQ + 10000,
        /// <summary>
        /// Cloud server configuration is 71, so the reply is 10071.
        /// </summary>
        SELTEDOR_GET_CFG_SERVER_RESPONSE = E_CFG_GET_CLOUDSERVER_REQ + 10000,
        /// <summary>
        /// The value comes from E_CFG_GET_WFSERVER_REQ. 72 plus 10000 gives 10072.
        /// </summary>
        SELTEDOR_CFG_GET_SYSVER_RESPONSE = E_CFG_GET_WFSERVER_REQ + 10000,
        /// <summary>
        /// The get request 73 maps to 10073. The matching set request E_CFG_SET_WFCFGFILE_REQ (74)
        /// has no reply member.
        /// </summary>
        SELTEDOR_CFG_GET_ALLCFGFILE_RESPONSE = E_CFG_GET_WFCFGFILE_REQ + 10000,
        /// <summary>
        /// 75 plus 10000 gives 10075. The set counterpart (76) likewise has no reply here.
        /// </summary>
        SELTEDOR_GET_WFADAPTER_RESPONSE = E_CFG_GET_WFADAPTER_REQ + 10000,
        /// <summary>
        /// Company, wind field and turbine lists each have replies for both get and set. This one,
        /// 77, maps to 10077.
        /// </summary>
        SELTEDOR_GET_COMPANYLIST_RESPONSE = E_CFG_GET_COMPANYLIST_REQ + 10000,
        /// <summary>
        /// The set request 78 maps to 10078.
        /// </summary>
        SELTEDOR_UPDATE_COMPANY_RESPONSE = E_CFG_SET_COMPANYLIST_REQ + 10000,
        /// <summary>
        /// 79 plus 10000 gives 10079.
        /// </summary>
        SELTEDOR_GET_WINDFIELDLIST_RESPONSE = E_CFG_GET_WINDFIELDLIST_REQ + 10000,
        /// <summary>
        /// 80 plus 10000 gives 10080.
        /// </summary>
        SELTEDOR_UPDATE_WINDFIELD_RESPONSE = E_CFG_SET_WINDFIELDLIST_REQ + 10000,
        /// <summary>
        /// 81 plus 10000 gives 10081.
        /// </summary>
        SELTEDOR_GET_WINDTURBINELIST_RESPONSE = E_CFG_GET_WINDTURBINELIST_REQ + 10000,
        /// <summary>
        /// 82 plus 10000 gives 10082.
        /// </summary>
        SELTEDOR_UPDATE_WINDTURBINE_RESPONSE = E_CFG_SET_WINDTURBINELIST_REQ + 10000,
        /// <summary>
        /// 83 plus 10000 gives 10083.
        /// </summary>
        SELTEDOR_GET_PARAMRELATION_DATA_RESPONSE = E_CFG_GET_PARAMRELATION_DATA_REQ + 10000,
        /// <summary>
        /// 84 plus 10000 gives 10084. E_SYS_GET_LICENSE_INFO_REQ (85) has no reply member.
        /// </summary>
        SELTEDOR_UPDATE_PARAMRELATION_RESPONSE = E_CFG_SET_PARAMRELATION_DATA_REQ + 10000,
        /// <summary>
        /// 10068 and 10069 are literal codes. Less 10000 they give 68 and 69, the two values no
        /// management request uses between 67 and 70.
        /// </summary>
        SELTEDOR_ADD_USER_RESPONSE = 10068,
        SELTEDOR_ADD_USERGROUP_RESPONSE = 10069,
        /// <summary>
        /// 10087 to 10094 are literal codes. Less 10000 they give 87 to 94, all above
        /// E_MGRSERVER_MAX_MSGTYPE (86), and no request member holds those values.
        /// </summary>
        SELTEDOR_DEL_USER_RESPONSE = 10087,
        SELTEDOR_DEL_USERGROUP_RESPONSE = 10088,
        SELTEDOR_MODIFY_USER_RESPONSE = 10089,
        /// <summary>
        /// 10090 is 90 plus 10000. No member of the request side carries 90.
        /// </summary>
        SELTEDOR_MODIFY_USERGROUP_RESPONSE = 10090,
        SELTEDOR_CHANGE_USER_STATE_RESPONSE = 10091,
        /// <summary>
        /// 10092 is 92 plus 10000. Like its neighbours, it has no request member of its own.
        /// </summary>
        SELTEDOR_UPDATE_STRATEGY_RESPONSE = 10092,
        SELTEDOR_UPDATE_FINISHED_RESPONSE = 10093,
        /// <summary>
        /// 10094 is the last literal code in this run. It is 94 plus 10000.
        /// </summary>
        SELTEDOR_UPDATE_EPITOT_RESPONSE = 10094,
        // 历史服务类应答
        SELTEDOR_GET_EVENLOG_RESPONSE = E_HISTORYSERVER_GET_EVENLOG_REQ + 10000,
        /// <summary>
        /// History replies track the history requests one for one. The fault wave list request is
        /// 202, so this reply is 10202.
        /// </summary>
        SELTEDOR_GET_FAULTOSC_LIST_RESPONSE = E_HISTORYSERVER_GET_FAULTOSC_LIST_REQ + 10000,
        /// <summary>
        /// 203 plus 10000 gives 10203.
        /// </summary>
        SELTEDOR_GET_FAULTOSC_DATA_RESPONSE = E_HISTORYSERVER_GET_FAULTOSC_DATA_REQ + 10000,
        /// <summary>
        /// 204 plus 10000 gives 10204.
        /// </summary>
        SELTEDOR_GET_ALLPARAMS_LIST_RESPONSE = E_HISTORYSERVER_GET_ALLPARAMS_LIST_REQ + 10000,
        /// <summary>
        /// 205 plus 10000 gives 10205.
        /// </summary>
        SELTEDOR_GET_ALLPARAMS_DATA_RESPONSE = E_HISTORYSERVER_GET_ALLPARAMS_DATA_REQ + 10000,
        /// <summary>
        /// Paired with the history data packet request: 206 plus 10000 gives 10206.
        /// </summary>
        SELTEDOR_GET_FAULTOSC_TRANSFER_RESPONSE = E_HISTORYSERVER_GET_DATA_PACKET_REQ + 10000,
        /// <summary>
        /// 207 plus 10000 gives 10207. Every history request from 201 to 207 has a reply.
        /// </summary>
        SELTEDOR_GET_HIST_TENDENCY_CHART_RESPONSE = E_HISTORYSERVER_GET_HIST_TENDENCY_CHART_REQ + 10000,
        // 实时服务类应答
        SELTEDOR_GET_OVERVIEWPARAM_DATA_RESPONSE = E_RTSERVER_GET_OVERVIEWPARAM_DATA_REQ + 10000,
        /// <summary>
        /// 402 plus 10000 gives 10402. The real-time code E_RTSERVER_HWM_PROTOCAL_INTERNEL (405)
        /// has no reply member.
        /// </summary>
        SELTEDOR_GET_WINDFILED_VIEWPARAM_RESPONSE = E_RTSERVER_GET_WINDFIELD_VIEWPARAM_REQ + 10000,
        /// <summary>
        /// 403 plus 10000 gives 10403.
        /// </summary>
        SELTEDOR_GET_CONV_ALLPARAM_RESPONSE = E_RTSERVER_GET_CONV_ALLPARAM_REQ + 10000,
        /// <summary>
        /// 404 plus 10000 gives 10404.
        /// </summary>
        SELTEDOR_GET_ACTIVEPOWER_CURVE_RESPONSE = E_RTSERVER_GET_ACTIVEPOWER_CURVE_REQ + 10000,
        // 统计服务类应答
        SELTEDOR_GET_FAULTSTATISTICSDATA_RESPONSE = E_STATISTICSDATA_GET_FAULTSTATISTICSDATA_REQ + 10000,
        // 单机维护类应答
        SELTEDOR_MAINTENANCE_GET_LIST_RESPONSE = E_MAINTENANCE_GET_LIST_REG + 10000,
        /// <summary>
        /// 804 plus 10000 gives 10804. The maintenance codes 801, 802 and 805 have no reply
        /// members.
        /// </summary>
        SELTEDOR_MAINTENANCE_GET_DATA_RESPONSE = E_MAINTENANCE_GET_DATA_REQ + 10000,
        /// <summary>
        /// 806 plus 10000 gives 10806.
        /// </summary>
        SELTEDOR_MAINTENANCE_GET_APPENDIX_LIST_RESPONSE = E_MAINTENANCE_GET_APPENDIX_LIST_REQ + 10000,
        /// <summary>
        /// 807 plus 10000 gives 10807.
        /// </summary>
        SELTEDOR_MAINTENANCE_GET_APPENDIX_DATA_RESPONSE = E_MAINTENANCE_GET_APPENDIX_DATA_REQ + 10000,
        /// <summary>
        /// Only two of the default-role and default-visitor requests have replies. This one, 811,
        /// gives 10811.
        /// </summary>
        SELTEDOR_MAINTENANCE_CFG_DEFAULT_ROLE_RESPONSE = E_MAINTENANCE_SET_DEFAULT_ROLE_REQ + 10000,
        /// <summary>
        /// The value comes from E_MAINTENANCE_GET_DEFAULT_PERMITED_VISITOR_REQ: 814 plus 10000
        /// gives 10814.
        /// </summary>
        SELTEDOR_MAINTENANCE_CFG_WINDLOSTEL_RESPONSE = E_MAINTENANCE_GET_DEFAULT_PERMITED_VISITOR_REQ + 10000,
        /// <summary>
        /// 10816 to 10820 are literal codes. Less 10000 they give 816 to 820, just above
        /// E_MAINTENANCE_MAX_MSGTYPE (815).
        /// </summary>
        SELTEDOR_UPDATE_MAINTENANCE_ALARM_RESPONSE = 10816,
        SELTEDOR_UPDATE_MAINTENANCE_ALARM_MS_RESPONSE = 10817,
        /// <summary>
        /// 10818 is 818 plus 10000. No maintenance request holds 818.
        /// </summary>
        SELTEDOR_REPORT_INSPECTION_INFO = 10818,
        SELTEDOR_REPORT_STRATEGY_PURPOSE = 10819,
        /// <summary>
        /// 10820 is the last literal maintenance reply. It is 820 plus 10000.
        /// </summary>
        SELTEDOR_REPORT_STRATEGY_RESULT = 10820,
        // 诊断模块类应答
        SELTEDOR_MS_MANAGE_GET_IMF_RESPONSE = E_DIAGNOSIS_GET_LIST_REQ + 10000,
        /// <summary>
        /// 2002 plus 10000 gives 12002, the largest value in the enum and well within the ushort
        /// limit of 65535.
        /// </summary>
        SELTEDOR_MS_MANAGE_GET_IIMF_RESPONSE = E_DIAGNOSIS_GET_DATA_REQ + 10000,
        #endregion
    }
}
