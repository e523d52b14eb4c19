using Newtonsoft.Json;

namespace LanvoBex.Mobile.Stores.Entity
{
    using LanvoBex.Mobile.Data.Models.OrderDetail.Request;
    using LanvoBex.Mobile.Data.Models.SaleOrder.Request;
    using LanvoBex.Mobile.Stores.Extensions;
    using SQLite;

    /// <summary>
    /// 订单草稿详情详情
    /// </summary>
    [Table("sale_order_draft_detail")]
    public class SaleOrderDraftDetailEntity : BaseEntity<long>
    {
        /// <summary>
        /// Id主键自增
        /// </summary>
        [AutoIncrement, PrimaryKey]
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
        /// 仓库ID
        /// </summary>
		public long WareHouseId { get; set; }
        /// <summary>
        /// 仓库名称
        /// </summary>
        public string WareHouseName { get; set; }
        /// <summary>
        /// 品项ID
        /// </summary>
		public long ProdId { get; set; }
        /// <summary>
        /// 产品编码
        /// </summary>
		public string ProdCode { get; set; }
        /// <summary>
        /// 产品名称
        /// </summary>
		public string ProdName { get; set; }
        /// <summary>
        /// 商品类型
        /// </summary>
		public long ItemTypeId { get; set; }
        /// <summary>
        /// 是否赠品
        /// </summary>
		public bool IsGiven { get; set; }
        /// <summary>
        /// 箱条码
        /// </summary>
		public string ProdBarCode { get; set; }
        /// <summary>
        /// 中包装条码
        /// </summary>
		public string ProdAuxBarCode { get; set; }
        /// <summary>
        /// 小包装条码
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
        /// 单位Id
        /// </summary>
		public long UnitId { get; set; }

        /// <summary>
        /// 单位姓名
        /// </summary>
        public string UnitName { get; set; }
        /// <summary>
        /// 商品规格Id
        /// </summary>
		public long ProdSpecId { get; set; }
        /// <summary>
        /// 规格名称
        /// </summary>
		public string ProdSpecName { get; set; }
        /// <summary>
        /// 商品Url
        /// </summary>
        public string ProdPhotoUrl { get; set; }
        /// <summary>
        /// 商品完整Url
        /// </summary>
        public string ProdPhotoFullUrl { get; set; }
        /// <summary>
        /// 折扣金额
        /// </summary>
		public decimal DiscountAmount { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
		public string Remark { get; set; }
        
    }
}
