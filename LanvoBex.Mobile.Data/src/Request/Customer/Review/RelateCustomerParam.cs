namespace LanvoBex.Mobile.Data.Request.Customer.Review;

/// <summary>
/// 关联客户请求对象
/// </summary>
public class RelateCustomerParam
{
    /// <summary>
    /// 源客户ID
    /// </summary>
    public long SrcCustId { get; set; }
    /// <summary>
    /// 目标客户ID
    /// </summary>
    public long TargetCustId { get; set; }

    /// <summary>
    /// 是否使用店铺照片 true=随便街景店铺照片 false=MdG客户自定义照片
    /// 该值为true时需要强制使用coc_customer_photo表中的PhotoType=15的照片
    /// </summary>
    public bool IsUseShopPhotos { get; set; }
}
