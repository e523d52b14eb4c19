namespace LanvoBex.Mobile.Data.Models.SaleStandards
{
    /// <summary>
    /// 货架
    /// </summary>
    public class SaleStandardDetailShelfDto : SaleStandardDetailBaseDto
    {
        /// <summary>
        /// 排序号
        /// </summary>
        public int Sno { get; set; }

        /// <summary>
        /// 目标比例：0之后的小数8位数点
        /// </summary>
        public decimal Rate { get; set; }
    }
}
