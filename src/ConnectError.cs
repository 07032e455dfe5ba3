namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 连接错误码,暂时定义在Client中
    /// </summary>
    public enum ConnectError
    {
        /// <summary>
        /// 没有错误
        /// </summary>
        NoError = 0,

        /// <summary>
        /// 连接失败
        /// </summary>
        FailtoConnect = 1,

        /// <summary>
        /// 初始化连接失败
        /// </summary>
        FailtoInit = 2,

        /// <summary>
        /// 版本错误
        /// </summary>
        ErrorProtocolVer = 3,

        /// <summary>
        /// 登录失败
        /// </summary>
        FailtoLogin = 4,

        /// <summary>
        /// 登录密码错误
        /// </summary>
        ErrorUsePSW = 5,

        /// <summary>
        /// 登录用户名错误
        /// </summary>
        ErrorUseName = 6,

        /// <summary>
        /// 已经登录
        /// </summary>
        AlreadyLogin = 7,

        /// <summary>
        /// 版权认证错误
        /// </summary>
        ErrorCopyRight = 8,
    }
}
