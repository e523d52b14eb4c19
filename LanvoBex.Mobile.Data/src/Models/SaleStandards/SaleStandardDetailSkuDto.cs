namespace LanvoBex.Mobile.Data.Models.SaleStandards
{
    /// <summary>
    /// SKU check definition row, ordered by Sno.
    /// </summary>
    public class SaleStandardDetailSkuDto : SaleStandardDetailBaseDto
    {
        /// <summary>
        /// 排序号
        /// </summary>
        public int Sno { get; set; }

        /// <summary>
        /// 是否重点品：0，否；1，是；
        /// </summary>
        public bool IsKeySku { get; set; }

        /// <summary>
        /// 本公司与所有公司陈列面比率：0 至 100 之间，不含0和100
        /// </summary>
        public int RateOfWelnoto { get; set; }

        /// <summary>
        /// 本公司陈列面、竞品陈列面比率：默认0；>0 整数（上限与产品包装述相关）
        /// </summary>
        public int RateOfTotal { get; set; }

        /// <summary>
        /// 参考价：1，1.0以上的小数8位数点；2，2.0以上的小数8位数点；3；3.0以上的小数8位数点；0，0.0以上的小数8位数点；-1，否（已废弃）；-2，否（已废弃）
        /// </summary>
        public decimal? SuggestPrice { get; set; }

        /// <summary>
        /// 最低价：标准陈列：10 1，1.0以上的小数8位数点；2，2.0以上的小数8位数点；3；3.0以上的小数8位数点；0，0.0以上的小数8位数点；-1，否（已废弃）；-2，否（已废弃）
        /// </summary>
        public decimal? MinimumPrice { get; set; }

        /// <summary>
        /// 铺货 是否产品
        /// </summary>
        public bool IsFillProduct => this.ProdId > 0;
    }
}
