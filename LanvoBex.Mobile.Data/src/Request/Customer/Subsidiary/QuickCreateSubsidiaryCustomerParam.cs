/*
 * Quick-create request that carries only the Id of the core store.
 */
namespace LanvoBex.Mobile.Data.Request.Customer.Subsidiary;

public class QuickCreateSubsidiaryCustomerParam
{
    /// <summary>
    /// 核心店ID
    /// </summary>
    public long Id { get; set; }
}
