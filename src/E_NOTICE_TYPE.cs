/*
 * Short-typed notice kinds: success 0, fail 1, status 2.
 */
namespace Zaltetec.Monitoring.Client
{
    public enum E_NOTICE_TYPE : short
    {
        E_NOTICE_TYPE_SUCCESS = 0,
        E_NOTICE_TYPE_FAIL,
        E_NOTICE_TYPE_STATUS
    }
}
