/*
 * Two-value connection flag: Connected is 0 and DisConnected is 1.
 */
namespace Zaltetec.Monitoring.Client
{
    public enum ConnectionState
    {
        Connected,
        DisConnected
    }
}
