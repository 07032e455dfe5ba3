namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// Codes carried in status notices. They are explicit, so reordering does not change them.
    /// </summary>
    public enum E_NOTICE_STATUS
    {
        /// <summary>
        /// 配置有变化
        /// </summary>
        E_NOTICE_STATUS_CFG_VER = 1,

        /// <summary>
        /// 云类维护
        /// </summary>
        E_NOTICE_STATUS_MAINTENANCE = 2
    }
}
