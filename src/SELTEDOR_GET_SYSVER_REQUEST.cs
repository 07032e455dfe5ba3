/*
 * Empty type with no members, so it carries no data.
 */
namespace Zaltetec.Monitoring.Client;

public class SELTEDOR_GET_SYSVER_REQUEST
{
}
