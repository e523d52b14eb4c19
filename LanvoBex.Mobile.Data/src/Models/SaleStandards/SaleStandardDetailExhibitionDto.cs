/*
 * Exhibition detail row that adds a sort number and a decimal target Rate to the shared product
 * fields.
 */
namespace LanvoBex.Mobile.Data.Models.SaleStandards
{
    public class SaleStandardDetailExhibitionDto : SaleStandardDetailBaseDto
    {
        /// <summary>
        /// 排序号
        /// </summary>
        public int Sno { get; set; }

        /// <summary>
        /// 目标陈列面：0之后的小数8位数点
        /// </summary>
        public decimal Rate { get; set; }
    }
}
