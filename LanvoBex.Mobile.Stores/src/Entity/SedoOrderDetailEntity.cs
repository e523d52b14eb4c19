using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Extensions;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 大客户线上开单表身表
    /// </summary>
    [SQLite.Table("sedo_order_detail")]
    public partial class SedoOrderDetailEntity : BaseEntity<long>
    {
        /// <summary>
        /// KId字段
        /// </summary>
        [SQLite.PrimaryKey, SQLite.NotNull]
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
        /// 最小单位数量
        /// </summary>
        public decimal MinUnitQty { get; set; }

        /// <summary>
        /// 基本单位数量
        /// </summary>
        public decimal BaseUnitQty { get; set; }

        /// <summary>
        /// 单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 价格类型
        /// </summary>
        public string PriceType { get; set; }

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
        /// 总价
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 合同订单ID
        /// </summary>
        public long? OrderId { get; set; }

        /// <summary>
        /// 合同订单明细ID
        /// </summary>
        public long? OrderDetlId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 换货商品数量
        /// </summary>
        [JsonIgnore]
        public decimal ChangeQty { get; set; }
        
        /// <summary>
        /// 价格审批
        /// </summary>
        public string DetailPriceApprovalJson { get; set; }

        /// <summary>
        /// 价格审批（不支持序列化）
        /// </summary>
        [SQLite.Ignore]
        public DetailPriceApproval DetailPriceApproval
        {
            // Because of SQLite.Ignore this is not a column, and the row keeps only
            // DetailPriceApprovalJson. Each get parses the text again into a new object. Edits to
            // what it returns are lost unless that object is assigned back through the setter.
            get
            {
                // The setter writes an empty string when the approval is cleared, so that value
                // reaches this check after a null assignment.
                if (DetailPriceApprovalJson.IsNull())
                {
                    return null;
                }
                else
                {
                    // Throws if the stored text is not valid JSON for DetailPriceApproval, so one
                    // bad row fails every read of this property.
                    return JsonConvert.DeserializeObject<DetailPriceApproval>(DetailPriceApprovalJson);
                }
            }
            // An assignment overwrites the whole JSON string, and nothing from the previous
            // approval is merged in.
            set
            {
                if (value != null)
                {
                    // The string written here is the only form kept in the sedo_order_detail
                    // table.
                    DetailPriceApprovalJson = JsonConvert.SerializeObject(value);
                }
                else
                {
                    // Clearing stores an empty string, not null.
                    DetailPriceApprovalJson = "";
                }
            }
        }

        /// <summary>
        /// 是否妙杀品
        /// </summary>
        public bool IsMiaoSha { get; set; }

        /// <summary>
        /// 是否特价品
        /// </summary>
        public bool IsSpecial { get; set; }

        /// <summary>
        /// 是否赠品（赠品组产生的）
        /// </summary>
        public bool IsGift { get; set; }

        /// <summary>
        /// 绑定品类型 区分是促销品 还是 赠品
        /// </summary>
        public SedoProductBindType? BindType { get; set; }

        /// <summary>
        /// 促销类型
        /// </summary>
        public SedoBindRuleType RuleType { get; set; }

        /// <summary>
        /// 规则编号
        /// </summary>
        public string RuleCode { get; set; }

        /// <summary>
        /// 采购价-进销表是外购价  不同经销商不一样
        /// </summary>
        public decimal? PurchasePrice { get; set; }

        /// <summary>
        /// 上次价
        /// </summary>
        public decimal? LastPrice { get; set; }

        /// <summary>
        /// 是否选中（排除条码）
        /// </summary>
        public bool? IsSelectedGift { get; set; }

        public int Status { get; set; }

        /// <summary>
        /// 单据类型
        /// </summary>
        public string DocType { get; set; }

        /// <summary>
        /// 是否锁定
        /// </summary>
        public bool IsLock { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Qty { get; set; }

        /// <summary>
        /// 销售模式
        /// </summary>
        public int? SaleMode { get; set; }
    }
}
