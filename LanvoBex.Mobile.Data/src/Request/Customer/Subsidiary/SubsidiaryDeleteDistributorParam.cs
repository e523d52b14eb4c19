namespace LanvoBex.Mobile.Data.Request.Customer.Subsidiary;

/// <summary>
/// SubsidiaryCustId names the core store, and CustId names the store whose links are removed.
/// </summary>
public class SubsidiaryDeleteDistributorParam 
{
    /// <summary>
    /// 分公司客户Id（核心店Id）
    /// </summary>
    public long SubsidiaryCustId { get; set; }

    /// <summary>
    /// 门店客户Id，会删除关联的该分公司的所有门店
    /// </summary>
    public long CustId { get; set; }
}
