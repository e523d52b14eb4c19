/*
 * SKU-facing detail row whose target is a string code, unlike the decimal Rate used by exhibition
 * and shelf rows.
 */
namespace LanvoBex.Mobile.Data.Models.SaleStandards
{
    public class SaleStandardDetailSaleskuDto : SaleStandardDetailBaseDto
    {
        /// <summary>
        /// 排序号
        /// </summary>
        public int Sno { get; set; }

        /// <summary>
        /// 目标陈列面：0，无；10，≤6个；11，7-16个；12，17个以上；13，前三位；14，最广22个SKU覆盖；15，其他
        /// </summary>
        public string Target { get; set; }


    }
}
