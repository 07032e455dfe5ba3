namespace Zaltetec.Monitoring.Client
{
    /*****************************
     * HWNTP设置用户角色回复包
     ******************************/
    class SELTEDOR_MAINTENANCE_SET_ROLE_RESPONSE
    {
    }
}
