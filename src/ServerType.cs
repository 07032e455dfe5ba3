namespace Zaltetec.Monitoring.Client
{
    /// <summary>
    /// 服务端类型；未标明类型的服务端按 INTERNAL 处理（InitialConnectMessage 把 0 映射为 1）
    /// </summary>
    public enum ServerType
    {
        INTERNAL = 1,
    }
}
