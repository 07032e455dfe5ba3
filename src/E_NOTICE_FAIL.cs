namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// Values must match the server's failure codes. 3 to 9 are unassigned, so new codes need
    /// explicit numbers, not the next free slot.
    /// </summary>
    public enum E_NOTICE_FAIL
    {
        /// <summary>
        /// 协议版本号不正确
        /// </summary>
        E_NOTICE_FAIL_PROTOCALVER = 1,

        /// <summary>
        /// ReservedCode 不正确
        /// </summary>
        E_NOTICE_FAIL_RESVER = 2,

        /// <summary>
        /// 心跳快速失败
        /// </summary>
        E_NOTICE_FAIL_QUICKLYLOGIN=10,

        /// <summary>
        /// 插入数据库失败
        /// </summary>
        E_NOTICE_FAIL_INSERTDATABASE=11,

        /// <summary>
        /// 设置权限失败
        /// </summary>
        E_NOTICE_FAIL_SET=12,

        /// <summary>
        /// 注册用户失败
        /// </summary>
        E_NOTICE_FAIL_REGISTER=13,

        /// <summary>
        /// 手机号不正确或不存在
        /// </summary>
        E_NOTICE_INVALID_PHONENUMBER=14,

        /// <summary>
        /// 修改密码失败
        /// </summary>
        E_NOTICE_FAIL_SET_NEWPASSSWORD=15,

        /// <summary>
        /// 调闪管理个数已达4个
        /// /// add by V0.3 2012-11-28
        /// </summary>
        E_NOTICE_FAIL_OPENOSC_LIMIT=16,

        /// <summary>
        /// 公司名重复
        /// </summary>
        E_NOTICE_FAIL_COMPANY_NAME_REPET=17,

        /// <summary>
        /// 查询失败
        /// 2017-07-27
        /// </summary>
        E_NOTICE_FAIL_QUERY=18,

        /// <summary>
        /// 数据库查询失败
        /// </summary>
        E_NOTICE_FAIL_QUERY_DATABASE=19,
    }
}
