using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Extensions;
using Newtonsoft.Json;
using SQLite;

namespace LanvoBex.Mobile.Stores.Entity;

/// <summary>
/// 大客户线上开单表身表
/// </summary>
[Table("sale_order_detail")]
public partial class SaleOrderDetailEntity : BaseEntity<long>
{
    /// <summary>
    /// KId字段
    /// </summary>
    [PrimaryKey, AutoIncrement, NotNull]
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
    /// 剩余数量
    /// </summary>
    public decimal RemainQty { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    public string Remark { get; set; }
    
    /// <summary>
    /// 是否选中（排除条码）
    /// </summary>
    public bool? IsSelectedGift { get; set; }
    
    /// <summary>
    /// 价格审批
    /// </summary>
    public string DetailPriceApprovalJson { get; set; }
    
    /// <summary>
    /// 扩展信息
    /// </summary>
    public string DetailExtJson { get; set; }

    /// <summary>
    /// 扩展信息（不支持序列化）
    /// </summary>
    [Ignore]
    public SaleOrderDetailExt DetailExt
    {
        // Each read parses the stored text into a new object, so edits to the returned object are
        // not kept. Assign it back through the setter to change DetailExtJson.
        get
        {
            // The setter writes an empty string when the value is cleared, so this check also sees
            // that value after DetailExt is set to null.
            if (DetailExtJson.IsNull())
            {
                return null;
            }
            else
            {
                // Throws if the column holds text that is not valid JSON for SaleOrderDetailExt,
                // instead of returning null.
                return JsonConvert.DeserializeObject<SaleOrderDetailExt>(DetailExtJson);
            }
        }
        // SQLite-net skips this property because of Ignore, so only DetailExtJson is saved with
        // the row.
        set
        {
            if (value != null)
            {
                DetailExtJson = JsonConvert.SerializeObject(value);
            }
            else
            {
                // Clearing stores an empty string, not a null column value.
                DetailExtJson = "";
            }
        }
    }
    
    /// <summary>
    /// 价格审批（不支持序列化）
    /// </summary>
    [Ignore]
    public DetailPriceApproval DetailPriceApproval
    {
        // This works like DetailExt. Every get builds a new object, and changes reach
        // DetailPriceApprovalJson only when the object is assigned back.
        get
        {
            if (DetailPriceApprovalJson.IsNull())
            {
                return null;
            }
            else
            {
                // Malformed approval text makes this getter throw.
                return JsonConvert.DeserializeObject<DetailPriceApproval>(DetailPriceApprovalJson);
            }
        }
        set
        {
            if (value != null)
            {
                DetailPriceApprovalJson = JsonConvert.SerializeObject(value);
            }
            else
            {
                // The cleared state is an empty string, the same as DetailExt.
                DetailPriceApprovalJson = "";
            }
        }
    }
}
