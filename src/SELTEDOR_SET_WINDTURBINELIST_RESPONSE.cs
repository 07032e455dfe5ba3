namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 批量配置风机的应答
    /// </summary>
    internal class SELTEDOR_SET_WINDTURBINELIST_RESPONSE
    {
    }
}
