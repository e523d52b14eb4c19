namespace LanvoBex.Mobile.Data.Request.Product
{
    /// <summary>
    /// 移动端产品线产品分页查询条件
    /// </summary>
    public class ProductPagedQueryDto
    {
    }
}
