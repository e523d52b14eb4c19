using System;

namespace LanvoBex.Mobile.Data.Request.Customer;

/// <summary>
/// Filter state for the pool customer list. Every property is a string or a nullable value, so a
/// clone shares nothing mutable with the original. A property added here must also be copied in
/// Clone, or clones lose it.
/// </summary>
public class HighSeasCustomerListQueryCondition : ICloneable
{
    /// <summary>
    /// 纬度
    /// </summary>
    public double? Latitude { get; set; }

    /// <summary>
    /// 经度
    /// </summary>
    public double? Longitude { get; set; }

    /// <summary>
    /// 重置地图选中
    /// </summary>
    public bool IsResetSelect { get; set; }

    /// <summary>
    /// 地图选中省市查询
    /// </summary>
    public bool IsMapSelect { get; set; }

    /// <summary>
    /// 省
    /// </summary>
    public string? StateName { get; set; }

    /// <summary>
    /// 市
    /// </summary>
    public string? CityName { get; set; }

    /// <summary>
    /// 区/县
    /// </summary>
    public string? DistrictName { get; set; }

    /// <summary>
    /// 客户名称（支持搜索名称和电话）
    /// </summary>
    public string? CustName { get; set; }

    /// <summary>
    /// 是否已关联
    /// </summary>
    public bool? IsRelate { get; set; }

    /// <summary>
    /// 客单价起
    /// </summary>
    public double? AvgPriceFrom { get; set; }

    /// <summary>
    /// 客单价止
    /// </summary>
    public double? AvgPriceTo { get; set; }

    /// <summary>
    /// 是否连锁客户
    /// </summary>
    public bool? IsChainStore { get; set; }

    /// <summary>
    /// 是否有业务
    /// </summary>
    public bool? IsDoBusiness { get; set; }

    /// <summary>
    /// 是否已拜访
    /// </summary>
    public bool? IsVisit { get; set; }

    /// <summary>
    /// 详细地址
    /// </summary>
    public string? DetalAddr { get; set; }

    /// <summary>
    /// 克隆
    /// </summary>
    /// <returns></returns>
    public HighSeasCustomerListQueryCondition Clone() => new HighSeasCustomerListQueryCondition()
    {
        Latitude = Latitude,
        Longitude = Longitude,
        IsResetSelect = IsResetSelect,
        IsMapSelect = IsMapSelect,
        StateName = StateName,
        CityName = CityName,
        DistrictName = DistrictName,
        CustName = CustName,
        IsRelate = IsRelate,
        AvgPriceFrom = AvgPriceFrom,
        AvgPriceTo = AvgPriceTo,
        IsChainStore = IsChainStore,       
        IsDoBusiness = IsDoBusiness,
        IsVisit = IsVisit,
        DetalAddr = DetalAddr,
    };
    /// <summary>
    /// The ICloneable version returns the same typed copy, boxed as object.
    /// </summary>
    object ICloneable.Clone() => Clone();
}
