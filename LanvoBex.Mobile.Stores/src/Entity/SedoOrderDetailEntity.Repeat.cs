using SQLite;
using Newtonsoft.Json;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Stores.Extensions;

namespace LanvoBex.Mobile.Stores.Entity
{
    /// <summary>
    /// 标准版订单单据明细
    /// </summary>
    [Table("sedo_order_detail")]
    public class SedoOrderDetailEntity : BaseEntity<long>
    {
        /// <summary>
        /// 主键ID
        /// </summary>
        [PrimaryKey, NotNull]
        public override long Id { get; set; }

        /// <summary>
        /// 单据ID
        /// </summary>
        public long BillId { get; set; }

        /// <summary>
        /// 序号
        /// </summary>
        public int SNo { get; set; }

        /// <summary>
        /// 发货仓库
        /// </summary>
        public long WareHouseId { get; set; }

        /// <summary>
        /// 发货仓库名称
        /// </summary>
        public string WareHouseName { get; set; }
        /// <summary>
        /// 商品ID
        /// </summary>
        public long ProdId { get; set; }

        /// <summary>
        /// 商品编号
        /// </summary>
        public string ProdCode { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string ProdName { get; set; }

        /// <summary>
        /// 商品单位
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
        /// 辅助条码（瓶码）
        /// </summary>
        public string ProdAuxBarCode { get; set; }

        /// <summary>
        /// 商品大包装条码
        /// </summary>
        public string ProdMinBarCode { get; set; }

        /// <summary>
        /// 销售数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 最小单位数量
        /// </summary>
        public decimal MinUnitQty { get; set; }

        /// <summary>
        /// 商品计价单位数量
        /// </summary>
        public decimal BaseUnitQty { get; set; }

        /// <summary>
        /// 销售单价
        /// </summary>
        public decimal Price { get; set; }

        /// <summary>
        /// 售卖价格类型
        /// </summary>
        public string PriceType { get; set; }

        /// <summary>
        /// 销售单位
        /// </summary>
        public long UnitId { get; set; }

        /// <summary>
        /// 销售单位
        /// </summary>
        public string UnitName { get; set; }

        /// <summary>
        /// 规格
        /// </summary>
        public long ProdSpecId { get; set; }
        /// <summary>
        /// 规格
        /// </summary>
        public string ProdSpecName { get; set; }

        /// <summary>
        /// 商品图片
        /// </summary>
        public string ProdPhotoUrl { get; set; }

        /// <summary>
        /// 商品图片网络地址
        /// </summary>
        public string ProdPhotoFullUrl { get; set; }

        /// <summary>
        /// 优惠金额
        /// </summary>
        public decimal DiscountAmount { get; set; }

        /// <summary>
        /// 销售金额
        /// </summary>
        public decimal Amount { get; set; }

        /// <summary>
        /// 客户PO单号
        /// </summary>
        public long? OrderId { get; set; }

        /// <summary>
        /// 客户PO单明细ID
        /// </summary>
        public long? OrderDetlId { get; set; }

        /// <summary>
        /// 备注
        /// </summary>
        public string Remark { get; set; }

        /// <summary>
        /// 差异数量
        /// </summary>
        [JsonIgnore]
        public decimal ChangeQty { get; set; }

        /// <summary>
        /// 货品价格审批配置的JSON
        /// </summary>
        public string DetailPriceApprovalJson { get; set; }
        /// <summary>
        /// 货品价格审批配置
        /// </summary>
        [Ignore]
        public DetailPriceApproval DetailPriceApproval
        {
            // Reads back the JSON stored in DetailPriceApprovalJson, which is the column SQLite
            // actually persists; the [Ignore] attribute keeps this object out of the table. Each
            // get deserializes a new instance, so changing a property on the returned object is
            // not saved. Assign the whole object back through the setter to store the change.
            get
            {
                // A null or empty string yields null, going by what IsNull is used for here. Any
                // other text must be valid JSON for DetailPriceApproval, or DeserializeObject
                // throws while the row is being read.
                return DetailPriceApprovalJson.IsNull() ? null : JsonConvert.DeserializeObject<DetailPriceApproval>(DetailPriceApprovalJson);
            }
            // The setter is the only shown path that keeps the JSON column in step with the
            // object. Setting DetailPriceApprovalJson directly skips serialization, and the stored
            // text is then taken as given.
            set
            {
                // Clearing the approval stores an empty string rather than a database NULL. The
                // getter's IsNull check must therefore treat empty as absent, or the next read
                // would try to parse "" as JSON.
                if (value != null)
                    DetailPriceApprovalJson = JsonConvert.SerializeObject(value);
                else
                    DetailPriceApprovalJson = "";
            }
        }
        /// <summary>
        /// 是否秒杀货品
        /// </summary>
        public bool IsMiaoSha { get; set; }

        /// <summary>
        /// 订货会特种货品
        /// </summary>
        public bool IsSpecial { get; set; }

        /// <summary>
        /// 订货会赠品
        /// </summary>
        public bool IsGift { get; set; }

        /// <summary>
        /// 赠品绑定的商品类型
        /// </summary>
        public SedoProductBindType? BindType { get; set; }

        /// <summary>
        /// 产品组合类型：单品、单品赠品、组合品、组合赠品
        /// </summary>
        public SedoBindRuleType RuleType { get; set; }

        /// <summary>
        /// 赠品唯一编码
        /// </summary>
        public string RuleCode { get; set; }
        /// <summary>
        /// 采购价格
        /// </summary>
        public decimal? PurchasePrice { get; set; }
    }
}
