namespace LanvoBex.Mobile.Stores.Entity;

/// <summary>
/// 使用次数实体
/// </summary>
[SQLite.Table("product_use_frequency")]
public class ProductUseFrequencyEntity : BaseEntity<long>
{
    /// <summary>
    /// 产品ID
    /// </summary>
    public long ProdId { get; set; }

    /// <summary>
    /// 货品使用次数
    /// </summary>
    [SQLite.NotNull]
    public int Frequency { get; set; }
}

/// <summary>
/// 行业产品使用频率
/// </summary>
[SQLite.Table("product_company_use_frequency")]
public class ProductCompanyUseFrequencyEntity : ProductUseFrequencyEntity
{
    /// <summary>
    /// 公司ID
    /// </summary>
    public long CompanyId { get; set; }
}

/// <summary>
/// 会员客户使用频率
/// </summary>
[SQLite.Table("product_customer_use_frequency")]
public class ProductCustomerUseFrequencyEntity : ProductUseFrequencyEntity
{
    /// <summary>
    /// 公司ID
    /// </summary>
    public long CompanyId { get; set; }

    /// <summary>
    /// 客户ID
    /// </summary>
    public long CustId { get; set; }
}
