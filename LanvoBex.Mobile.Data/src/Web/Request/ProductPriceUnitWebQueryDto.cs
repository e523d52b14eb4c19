namespace LanvoBex.Mobile.Data.Web.Request
{
    /// <summary>
    /// 取价单位Dto
    /// </summary>
    public class ProductPriceUnitWebQueryDto
    {
        /// <summary>
        /// 单位Id
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 单位业务类型
        /// </summary>
        public Models.Product.UnitTypeEnum UnitType { get; set; }
    }
}
