using System;
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using Newtonsoft.Json;

namespace LanvoBex.Mobile.Data.Request.Customer;

/// <summary>
/// Pool customer row used through IBusinessCustomerDto. Members marked JsonIgnore are computed on
/// the device and are never written or read. HasAvgPrice has no JsonIgnore, so it is written out as
/// a plain value.
/// </summary>
public class HighSeasCustomerDto : IBusinessCustomerDto
{
    /// <summary>
    /// Cache for TelephoneList. It is filled on the first read only, so setting Telephones
    /// afterwards does not change the list.
    /// </summary>
    private List<string>? _telephoneList;

    /// <summary>
    /// 主键ID
    /// </summary>
    public long SourceId { get; set; }

    /// <summary>
    /// 评分 1-5分
    /// </summary>
    public double Rating { get; set; }

    /// <summary>
    /// 分类或品牌
    /// </summary>
    public string? CatName2 { get; set; }

    /// <summary>
    /// 客户类别
    /// </summary>
    public string? CatName1 { get; set; }

    /// <summary>
    /// 客户名称
    /// </summary>
    public string? Title { get; set; }

    /// <summary>
    /// 所属区域
    /// </summary>
    public string? District { get; set; }

    /// <summary>
    /// 是否为连锁店铺
    /// </summary>
    public bool IsChainStore { get; set; }

    /// <summary>
    /// 经度
    /// </summary>
    public double? GeoPointLng { get; set; }

    /// <summary>
    /// 纬度
    /// </summary>
    public double? GeoPointLat { get; set; }

    /// <summary>
    /// 高德 GEO编码
    /// </summary>
    public string? GeoHashCode { get; set; }

    /// <summary>
    /// 被评分数量
    /// </summary>
    public int RatingCount { get; set; }

    /// <summary>
    /// 是否已歇业
    /// </summary>
    public bool IsShutdown { get; set; }

    /// <summary>
    /// 层级全路径 用/分割 例如 美食/中餐厅
    /// </summary>
    public string? CatPathKey { get; set; }

    /// <summary>
    /// 分部/分支机构
    /// </summary>
    public string? BranchTitle { get; set; }

    /// <summary>
    /// 商圈
    /// </summary>
    public string? BusinessDistrict { get; set; }

    /// <summary>
    /// 市
    /// </summary>
    public string? City { get; set; }

    /// <summary>
    /// 地址
    /// </summary>
    public string? Address { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    public string? OtherId { get; set; }

    /// <summary>
    /// 电话
    /// </summary>
    public string? Telephones { get; set; }

    /// <summary>
    /// 省
    /// </summary>
    public string? State { get; set; }

    /// <summary>
    /// 人均价
    /// </summary>
    public decimal? AvgPrice { get; set; }

    /// <summary>
    /// 图片
    /// </summary>
    public string? CoverUrl { get; set; }

    #region OPS
    public List<Custrel>? CustRels { get; set; }

    /// <summary>
    /// 公海ID
    /// </summary>
    public long Id { get; set; }

    /// <summary>
    /// 是否已关联
    /// </summary>
    public bool IsRelate { get; set; }

    /// <summary>
    /// 是否已关联名称
    /// </summary>
    public string? IsRelateName { get; set; }

    /// <summary>
    /// 关联时间
    /// </summary>
    public DateTime? RelateDate { get; set; }

    /// <summary>
    /// 是否已拜访
    /// </summary>
    public bool IsVisit { get; set; }

    /// <summary>
    /// 是否已拜访名称
    /// </summary>
    public string? IsVisitName { get; set; }

    /// <summary>
    /// 拜访时间
    /// </summary>
    public DateTime? VisitDate { get; set; }

    /// <summary>
    /// 是否已销售
    /// </summary>
    public bool IsSale { get; set; }

    /// <summary>
    /// 是否已销售名称
    /// </summary>
    public string? IsSaleName { get; set; }

    /// <summary>
    /// 销售时间
    /// </summary>
    public DateTime? SaleDoBillDate { get; set; }

    /// <summary>
    /// 客户渠道Id
    /// </summary>
    public long CustChannelTypeId { get; set; }

    /// <summary>
    /// 是否有业务
    /// </summary>
    public bool IsDoBusiness { get; set; }
    #endregion

    #region 扩展属性
    /// <summary>
    /// 距离，单位：米
    /// </summary>
    [JsonIgnore]
    public double Distance { get; set; }

    /// <summary>
    /// 是否有坐标
    /// </summary>
    [JsonIgnore]
    public bool HasLocation => GeoPointLat.HasValue && GeoPointLng.HasValue;

    /// <summary>
    /// 是否有客单价
    /// </summary>
    public bool HasAvgPrice => AvgPrice.HasValue;

    /// <summary>
    /// 电话列表
    /// </summary>
    [JsonIgnore]
    public List<string> TelephoneList
    {
        get
        {
            // The list is built once, and later reads return the same instance, including any
            // items a caller added to it.
            if (_telephoneList == null)
            {
                _telephoneList = [];
                if (!string.IsNullOrEmpty(Telephones))
                {
                    // Splits on commas with no trimming and keeps empty parts. "123,,456" gives
                    // "123", "" and "456"; "123, 456" gives "123" and " 456".
                    _telephoneList.AddRange(Telephones.Split(new char[] { ',' }));
                }
            }
            return _telephoneList;
        }
    }

    /// <summary>
    /// 地址信息
    /// </summary>
    [JsonIgnore]
    public AddressInfo? AddressInfo
    {
        get
        {
            // A missing location leaves the field null, so it is retried on every read until both
            // coordinates exist. The phone cache, by contrast, is always built on the first read.
            if (_addressInfo == null)
            {
                if (HasLocation)
                {
                    // The null-forgiving reads are covered by HasLocation checking both values.
                    // Coordinates and Address are copied here, and later changes to them are not
                    // reflected.
                    _addressInfo = new AddressInfo() { Latitude = GeoPointLat!.Value, Longitude = GeoPointLng!.Value, Address = Address };
                }
            }
            return _addressInfo;
        }
    }
    #endregion
    #region IBusinessCustomerDTO
    /// <summary>
    /// Returns null when Title is null, despite the non-nullable type.
    /// </summary>
    public string CustomerName => Title!;
    /// <summary>
    /// Pool customers carry no code, so this is always empty.
    /// </summary>
    public string CustomerCode => "";
    /// <summary>
    /// Maps to the pool Id, not SourceId.
    /// </summary>
    public long CustomerId => Id;
    public long ChannelTypeId => CustChannelTypeId;
    #endregion
    #region 成员变量
    private AddressInfo? _addressInfo;
    #endregion
}

/// <summary>
/// Same fields as HighSeasCustomerDto, with three differences. AvgPrice is a double, HasLocation
/// treats (0, 0) as missing, and the derived members other than Distance carry no JsonIgnore, so
/// they are written out when serialized.
/// </summary>
public class HighSeasCustomerItemDto
{
    private List<string>? _telephoneList;

    /// <summary>
    /// 主键ID
    /// </summary>
    public long SourceId { get; set; }

    /// <summary>
    /// 评分 1-5分
    /// </summary>
    public double Rating { get; set; }

    /// <summary>
    /// 分类或品牌
    /// </summary>
    public string? CatName2 { get; set; }

    /// <summary>
    /// 客户类别
    /// </summary>
    public string? CatName1 { get; set; }

    /// <summary>
    /// 客户名称
    /// </summary>
    public string? Title { get; set; }

    /// <summary>
    /// 所属区域
    /// </summary>
    public string? District { get; set; }

    /// <summary>
    /// 是否为连锁店铺
    /// </summary>
    public bool IsChainStore { get; set; }

    /// <summary>
    /// 经度
    /// </summary>
    public double? GeoPointLng { get; set; }

    /// <summary>
    /// 纬度
    /// </summary>
    public double? GeoPointLat { get; set; }

    /// <summary>
    /// 高德 GEO编码
    /// </summary>
    public string? GeoHashCode { get; set; }

    /// <summary>
    /// 被评分数量
    /// </summary>
    public int RatingCount { get; set; }

    /// <summary>
    /// 是否已歇业
    /// </summary>
    public bool IsShutdown { get; set; }

    /// <summary>
    /// 层级全路径 用/分割 例如 美食/中餐厅
    /// </summary>
    public string? CatPathKey { get; set; }

    /// <summary>
    /// 分部/分支机构
    /// </summary>
    public string? BranchTitle { get; set; }

    /// <summary>
    /// 商圈
    /// </summary>
    public string? BusinessDistrict { get; set; }

    /// <summary>
    /// 市
    /// </summary>
    public string? City { get; set; }

    /// <summary>
    /// 地址
    /// </summary>
    public string? Address { get; set; }

    /// <summary>
    /// 备注
    /// </summary>
    public string? OtherId { get; set; }

    /// <summary>
    /// 电话
    /// </summary>
    public string? Telephones { get; set; }

    /// <summary>
    /// 省
    /// </summary>
    public string? State { get; set; }

    /// <summary>
    /// 人均价
    /// </summary>
    public double? AvgPrice { get; set; }

    /// <summary>
    /// 图片路径
    /// </summary>
    public string? CoverUrl { get; set; }

    #region OPS
    public List<Custrel>? CustRels { get; set; }

    /// <summary>
    /// 公海ID
    /// </summary>
    public long Id { get; set; }

    /// <summary>
    /// 是否已关联
    /// </summary>
    public bool IsRelate { get; set; }

    /// <summary>
    /// 是否已关联名称
    /// </summary>
    public string? IsRelateName { get; set; }

    /// <summary>
    /// 关联时间
    /// </summary>
    public DateTime? RelateDate { get; set; }

    /// <summary>
    /// 是否已拜访
    /// </summary>
    public bool IsVisit { get; set; }

    /// <summary>
    /// 是否已拜访名称
    /// </summary>
    public string? IsVisitName { get; set; }

    /// <summary>
    /// 拜访时间
    /// </summary>
    public DateTime? VisitDate { get; set; }

    /// <summary>
    /// 是否已销售
    /// </summary>
    public bool IsSale { get; set; }

    /// <summary>
    /// 是否已销售名称
    /// </summary>
    public string? IsSaleName { get; set; }

    /// <summary>
    /// 销售时间
    /// </summary>
    public DateTime? SaleDoBillDate { get; set; }

    /// <summary>
    /// 是否有拜访记录
    /// </summary>
    public bool HasVisit { get; set; }

    /// <summary>
    /// 是否有拜访或者销售
    /// </summary>
    public bool HasVisitOrSale => IsVisit || IsSale;
    #endregion

    #region 扩展属性
    /// <summary>
    /// 距离，单位：米
    /// </summary>
    [Newtonsoft.Json.JsonIgnore]
    public double Distance { get; set; }

    /// <summary>
    /// 距离文案
    /// </summary>
    public string DistanceStr
    {
        get
        {
            // Above 1000 m the text switches to kilometres with one fixed decimal, so 1500 gives
            // "1.5km". Exactly 1000 stays in metres as "1000m", 850 gives "850m" and 12.34 gives
            // "12.3m". The decimal separator follows the current culture.
            if (Distance > 1000)
            {
                return (Distance / 1000d).ToString("#0.0") + "km";
            }
            else
                return Distance.ToString("#0.#") + "m";
        }
    }

    /// <summary>
    /// 是否有坐标
    /// </summary>
    public bool HasLocation => ((GeoPointLat.HasValue && GeoPointLng.HasValue) && (GeoPointLat.Value != 0 || GeoPointLng.Value != 0));

    /// <summary>
    /// 客户名称
    /// </summary>
    public string CustomerName => Title!;

    /// <summary>
    /// 电话
    /// </summary>
    public string Telephone => TelephoneList.FirstOrDefault()!;

    /// <summary>
    /// 是否有客单价
    /// </summary>
    public bool HasAvgPrice => AvgPrice.HasValue;

    /// <summary>
    /// 电话列表
    /// </summary>
    public List<string> TelephoneList
    {
        get
        {
            // Built on the first read only. This list also feeds Telephone, which is null when
            // Telephones is null or empty.
            if (_telephoneList == null)
            {
                _telephoneList = [];
                if (!string.IsNullOrEmpty(Telephones))
                {
                    // Same split rules as HighSeasCustomerDto: no trimming, and empty entries are
                    // kept.
                    _telephoneList.AddRange(Telephones.Split(new char[] { ',' }));
                }
            }
            return _telephoneList;
        }
    }
    #endregion
}

public class Custrel
{
    public long PoolId { get; set; }

    public long CustId { get; set; }

    public long EmpId { get; set; }

    public DateTime? ModifyTime { get; set; }

    public string? CustCode { get; set; }

    public string? CustName { get; set; }

    public long CustTypeId { get; set; }

    public string? CustTypeName { get; set; }

    public long DistributorId { get; set; }

    public string? DistributorName { get; set; }

    public string? EmpName { get; set; }

    public long Id { get; set; }

    public long ModifyUserId { get; set; }

    public string? ModifyUserName { get; set; }

    public string? CreateUserName { get; set; }

    public long CreateUserId { get; set; }
}
