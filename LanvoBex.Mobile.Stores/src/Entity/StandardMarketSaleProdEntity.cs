namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 标准市场销售商品信息
    /// </summary>
    [SQLite.Table("standard_market_sale_prod")]
    public class StandardMarketSaleProdEntity : BaseEntity<long>
    {
        /// <summary>
        /// 市场编码
        /// </summary>
        public long MarketId { get; set; }

        /// <summary>
        /// 商品编码
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 是否城区AB类
        /// </summary>
        public bool IsCityAB { get; set; }

        /// <summary>
        /// 是否城镇AB类
        /// </summary>
        public bool IsTownAB { get; set; }

        /// <summary>
        /// 是否城区CL类
        /// </summary>
        public bool IsCityCL { get; set; }

        /// <summary>
        /// 是否城镇CL类
        /// </summary>
        public bool IsTownCL { get; set; }

        /// <summary>
        /// 是否城区C类
        /// </summary>
        public bool IsCityC { get; set; }

        /// <summary>
        /// 是否城镇C类
        /// </summary>
        public bool IsTownC { get; set; }

        /// <summary>
        /// 是否城区L类
        /// </summary>
        public bool IsCityL { get; set; }

        /// <summary>
        /// 是否城镇L类
        /// </summary>
        public bool IsTownL { get; set; }

        /// <summary>
        /// 是否城区集贸市场类
        /// </summary>
        public bool IsCityFarmerMkt { get; set; }

        /// <summary>
        /// 是否城镇集贸市场类
        /// </summary>
        public bool IsTownFarmerMkt { get; set; }

        /// <summary>
        /// 是否城区生鲜类
        /// </summary>
        public bool IsCityFresh { get; set; }

        /// <summary>
        /// 是否城镇生鲜类
        /// </summary>
        public bool IsTownFresh { get; set; }

        /// <summary>
        /// 是否城区干调类
        /// </summary>
        public bool IsCityOils { get; set; }

        /// <summary>
        /// 是否城镇干调类
        /// </summary>
        public bool IsTownOils { get; set; }

        /// <summary>
        /// 是否城区连锁超类
        /// </summary>
        public bool IsCityConvenienceStore { get; set; }

        /// <summary>
        /// 是否城镇连锁超类
        /// </summary>
        public bool IsTownConvenienceStore { get; set; }

        /// <summary>
        /// 是否城区流通批发类
        /// </summary>
        public bool IsCityCirculateWholesale { get; set; }

        /// <summary>
        /// 是否城镇流通批发类
        /// </summary>
        public bool IsTownCirculateWholesale { get; set; }
    }
}
