namespace LanvoBex.Mobile.Data.Models.SaleOrder
{
    /// <summary>
    /// 单据修改实体
    /// </summary>
    public class SaleOrderUpdateDto
    {
        /// <summary>
	    /// 备注
	    /// </summary>
        public string Remark { get; set; }
    }
}
