/*
 * Declares an internal class with no fields, methods or parsing logic.
 */
namespace Zaltetec.Monitoring.Client
{
    class SELTEDOR_GET_SYSVER_RESPONSE
    {
    }
}
