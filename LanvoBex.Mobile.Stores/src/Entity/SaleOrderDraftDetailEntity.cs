namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 大客户线上开单草稿表身表
    /// </summary>
    [SQLite.Table("sale_order_draft_detail")]
    public partial class SaleOrderDraftDetailEntity : BaseEntity<long>
    {
        /// <summary>
        /// KId字段
        /// </summary>
        [SQLite.AutoIncrement, SQLite.PrimaryKey]
        public override long Id { get; set; }

        /// <summary>
        /// 订单ID
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int SNo { get; set; }

        /// <summary>
        /// 仓库
        /// </summary>
        public long WareHouseId { get; set; }

        /// <summary>
        /// 仓库名称
        /// </summary>
        public string WareHouseName { get; set; }

        /// <summary>
        /// 货品ID
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 货品编码
        /// </summary>
        public string ProdCode { get; set; }

        /// <summary>
        /// 货品名称
        /// </summary>
        public string ProdName { get; set; }

        /// <summary>
        /// 物料类型 明细类型 1:基本商品,2:赠品,3:辅料,4:返档
        /// </summary>
        public long ItemTypeId { get; set; }

        /// <summary>
        /// 是否赠品
        /// </summary>
        public bool IsGiven { get; set; }

        /// <summary>
        /// 商品条码
        /// </summary>
        public string ProdBarCode { get; set; }

        /// <summary>
        /// 辅助条码
        /// </summary>
        public string ProdAuxBarCode { get; set; }

        /// <summary>
        /// 最小条码
        /// </summary>
        public string ProdMinBarCode { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 单位ID
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 单位名称
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 商品规格ID
        /// </summary>
        public long ProdSpecId { get; set; }

        /// <summary>
        /// 商品规格名称
        /// </summary>
        public string ProdSpecName { get; set; }

        /// <summary>
        /// 商品图片
        /// </summary>
        public string ProdPhotoUrl { get; set; }

        /// <summary>
        /// 商品图片
        /// </summary>
        public string ProdPhotoFullUrl { get; set; }

        /// <summary>
        /// 折扣额
        /// </summary>
        public decimal DiscountAmount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }
    }
}
