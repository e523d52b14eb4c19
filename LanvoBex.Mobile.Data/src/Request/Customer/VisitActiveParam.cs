/*
 * Defines the request and item shapes for customer screens. A visit/activity parameter exposes its
 * photos and activity text through ITerminalActiveInformation. Several query conditions keep their
 * fixed filter values in get-only properties, which Newtonsoft still writes on every request.
 * There are also list-item and update DTOs. The only shared state is the static Unique instance of
 * the N-type filter. Derived members such as NextVisitTag, Contact and HasVisitDate are recomputed
 * on every read, but bound views learn of changes only when RaisePropertyChanged is called.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Visit;
using LanvoBex.Mobile.Data.Models.Local;
using LanvoBex.Mobile.Data.Models.VisitActive;

namespace LanvoBex.Mobile.Data.Request.Customer;

/// <summary>
/// 高端餐饮客户拜访/活动输入参数
/// </summary>
public class HighSeasVisitActiveParam : ITerminalActiveInformation
{
    /// <summary>
    /// CustId holds the high-seas id, and Id is a separate value that defaults to 0. The interface
    /// members below forward MobileVisitPhotos and ActivityDescribe, so VisitDescribe is not
    /// visible through ITerminalActiveInformation.
    /// </summary>
    public long Id { get; set; }

    /// <summary>
    /// 信息类型 拜访/活动 内置枚举值
    /// </summary>
    public CustomerVisitType VisitType { get; set; }

    /// <summary>
    /// 公海ID
    /// </summary>
    public long CustId { get; set; }

    /// <summary>
    /// 拜访描述
    /// </summary>
    public string VisitDescribe { get; set; }

    /// <summary>
    /// 活动描述
    /// </summary>
    public string? ActivityDescribe { get; set; }

    /// <summary>
    /// 下次拜访时间
    /// </summary>
    public DateTime? NextVisitTime { get; set; }

    /// <summary>
    /// 拜访人姓名
    /// </summary>
    public string? RespondentName { get; set; }

    /// <summary>
    /// 拜访人角色
    /// </summary>
    public string? RespondentRole { get; set; }

    /// <summary>
    /// 是否重点客户
    /// </summary>
    public bool IsCrux { get; set; }

    /// <summary>
    /// 拜访图片
    /// </summary>
    public List<VisitOrActivePhoto>? MobileVisitPhotos { get; set; }

    /// <summary>
    /// 本地存储：客户类型 1 表示高端餐饮，2 表示分公司客户
    /// </summary>
    public int CustType { get; set; }

    /// <summary>
    /// 本地存储：高端客户是否填写销售数据，true 表示填写过销售表， false 表示没填写
    /// </summary>
    public bool IsWirteSaleData { get; set; }

    /// <summary>
    /// 本地存储：高端客户食用油销售重量
    /// </summary>
    public double? Oil { get; set; }

    /// <summary>
    /// 本地存储：高端客户食用大米销售重量
    /// </summary>
    public double? Rice { get; set; }

    /// <summary>
    /// 本地存储：高端客户家居日化：实际
    /// </summary>
    public double? DailyChemicals { get; set; }

    /// <summary>
    /// 本地存储：高端客户食用调味品销售重量
    /// </summary>
    public double? Sauce { get; set; }

    /// <summary>
    /// 本地存储：高端客户成本
    /// </summary>
    public double? Cost { get; set; }

    /// <summary>
    /// 活动类型Id
    /// </summary>
    public long? ActiveTypeConfigId { get; set; }

    #region ITerminalActiveInformation
    /// <summary>
    /// 拜访或活动图片
    /// </summary>
    public List<VisitOrActivePhoto>? ActivePhotos => MobileVisitPhotos;

    /// <summary>
    /// 拜访或活动内容
    /// </summary>
    public string? ActiveContent => ActivityDescribe;

    /// <summary>
    /// 签到Key
    /// </summary>
    public string SigninKey { get; }
    #endregion
}

/// <summary>
/// Fixed filter for N-type customers. IsDalviTorCust and DalviTorClass have no setter and always hold
/// true and DalviTor.TypeCustomer. Newtonsoft still writes such read-only properties.
/// </summary>
public class DalviTorCustomerAbstractQueryCondition
    {
        public bool IsDalviTorCust => true;

        public DalviTor DalviTorClass => DalviTor.TypeCustomer;
        /// <summary>
        /// Single shared instance. IsValid is settable, so a value assigned through Unique is seen
        /// by every caller that uses Unique; create a new instance when IsValid must differ per
        /// request.
        /// </summary>
        public static readonly DalviTorCustomerAbstractQueryCondition Unique = new DalviTorCustomerAbstractQueryCondition();

        public bool? IsValid { get; set; }
    }

    /// <summary>
    /// SumNotZero has no setter and is initialized to true, so every instance carries true for it.
    /// </summary>
    public class QueryReceivableCondition

    {
        public string? StoreOrSalesman { get; set; }

        public bool SumNotZero { get; } = true;
    }

    /// <summary>
    /// IsValid and IncludeDetails start as true, while Ids and Name stay null until set. A fresh
    /// instance therefore still sends both flags as true.
    /// </summary>
    public class RegionDetailQueryCondition
    {
        public List<long> Ids { get; set; }
        public string Name { get; set; }
        public bool IsValid { get; set; } = true;
        public bool IncludeDetails { get; set; } = true;
    }

    /// <summary>
    /// ParentID and Level are plain ints, so they are 0 unless set and cannot express "not set".
    /// IsValid and IsCompany start as true.
    /// </summary>
    public class RegionQueryCondition
    {
        public List<string> FullNames { get; set; }

        public List<long> Ids { get; set; }

        public int ParentID { get; set; }

        public int Level { get; set; }

        public string CodeName { get; set; }

        public bool IsValid { get; set; } = true;
        public bool IsCompany { get; set; } = true;
    }

    /// <summary>
    /// BelongType is get-only and initialized to 2, so every instance sends 2. IsValid is a plain
    /// bool that defaults to false, unlike the region, visit summary and wholesale market
    /// conditions, which start as true.
    /// </summary>
    public class SalesmanQueryCondition
    {
        public int BelongType { get; } = 2;

        public string? Name { get; set; }

        public long OrgDistributorId { get; set; }

        public bool IsValid { get; set; }
    }

    /// <summary>
    /// Both members are fixed values. IsValid is the string "True", not a bool, so it serializes as
    /// a JSON string.
    /// </summary>
    public class SalesWayQueryCondition
    {
        public string LovTypeCode => "SaleType";

        public string IsValid => "True";
    }

    /// <summary>
    /// The ids are non-nullable and default to 0; NameOrCode stays null until assigned.
    /// </summary>
    public class StandardCustomerQueryDto
    {
        public string NameOrCode { get; set; }
        public long BussLineId { get; set; }
        public long CustChannelTypeId { get; set; }
        public long BranchId { get; set; }
    }

    /// <summary>
    /// Implements INotifyPropertyChanged, but no setter raises the event. A bound view refreshes
    /// only when code calls RaisePropertyChanged with the property name.
    /// </summary>
    public class SubsidiaryCustomerItemDto : INotifyPropertyChanged
    {
        /// <summary>
        /// 主键
        /// </summary>
        public long Id { get; set; }

        public string? Code { get; set; }

        public string? Name { get; set; }

        /// <summary>
        /// 全路径照片
        /// </summary>
        public string? FullPhotoPath { get; set; }

        /// <summary>
        /// 是否显示回复
        /// </summary>
        public bool? IsShowReply { get; set; }

        /// <summary>
        /// 客户状态
        /// </summary>
        public string? CustomerLableName { get; set; }

        /// <summary>
        /// 客户标签
        /// </summary>
        public int CustomerLable { get; set; }

        public string? CustomerSalesLabel { get; set; }

        /// <summary>
        /// 是否有拜访（客户列表）
        /// </summary>
        public bool HasVisit { get; set; }

        /// <summary>
        /// Returns Name unchanged, so it is null whenever Name is null.
        /// </summary>
        public string DisplayName => Name;

        /// <summary>
        /// 业务线ID
        /// </summary>
        public long BussLineId { get; set; }
        /// <summary>
        /// 业务线名称
        /// </summary>
        public string BussLineName { get; set; }
        /// <summary>
        /// 渠道Id
        /// </summary>
        public long CustChannelTypeId { get; set; }
        /// <summary>
        /// 客户类型Id
        /// </summary>
        public long CustTypeId { get; set; }

        /// <summary>
        /// 价格套
        /// </summary>
        public long PriceSetId { get; set; }

        /// <summary>        
        /// 分公司Id
        /// </summary>
        public long CompBranchId { get; set; }

        /// <summary>
        /// 经销商Id
        /// </summary>
        public long DistributorId { get; set; }

        /// <summary>
        /// 贸易公司Id
        /// </summary>
        public long CompanyId { get; set; }

        /// <summary>
        /// 地址类型Id（终端市场Id）
        /// </summary>
        public long AddrTypeId { get; set; }

        /// <summary>
        /// 分公司
        /// </summary>
        public string? CompBranchName { get; set; }

        /// <summary>
        /// 客户类型
        /// </summary>
        public string? CustTypeName { get; set; }
       
        /// <summary>
        /// 价格套名称
        /// </summary>
        public string? PriceSetName { get; set; }

        /// <summary>
        /// 数据来源Id
        /// </summary>
        public long SourceSysTypeId { get; set; }

        /// <summary>
        /// 数据来源名称
        /// </summary>
        public string? SourceSysTypeName { get; set; }

        /// <summary>
        /// 销售时间
        /// </summary>
        public DateTime? DoBillDate { get; set; }

        /// <summary>
        /// 是否有销售日期
        /// </summary>
        public bool HasDoBillDate => DoBillDate.HasValue && DoBillDate.Value != DateTime.MinValue;

        /// <summary>
        /// 拜访时间
        /// </summary>
        public DateTime? VisitDate { get; set; }

        /// <summary>
        /// 是否有拜访日期
        /// </summary>
        public bool HasVisitDate => VisitDate.HasValue && VisitDate.Value != DateTime.MinValue;

        /// <summary>
        /// 显示开单和拜访时间
        /// </summary>
        public bool IsVisitBillVisible => HasDoBillDate || HasVisitDate;

        /// <summary>
        /// 下次拜访时间
        /// </summary>
        public DateTime? NextVisitTime { get; set; }

        /// <summary>
        /// 下次拜访标记.0今天,1明天,2后天,3以上
        /// </summary>
        public string? NextVisitTag
        {
            get
            {
                // Null, or any date before today, yields an empty tag instead of a negative day
                // count.
                if (!NextVisitTime.HasValue || NextVisitTime.Value.Date < DateTime.Today)
                {
                    return string.Empty;
                }

                // Both sides are truncated to midnight, so the time of day is ignored: a
                // NextVisitTime of 23:59 tomorrow still gives 1.0 day.
                var days = (NextVisitTime.Value.Date - DateTime.Today).TotalDays;
                // 0, 1 and 2 map to today, tomorrow and the day after. Three or more days ahead
                // also yields an empty string, so a tag appears only within that window.
                return days switch
                {
                    0 => "今",
                    1 => "明",
                    2 => "后",
                    _ => string.Empty
                };
            }
        }

        /// <summary>
        /// 是否显示下次拜访时间
        /// </summary>
        public bool ShowNextVisitTime => NextVisitType.HasValue && NextVisitType.Value > 0 && NextVisitType.Value < 4;

        /// <summary>
        /// 下次拜访类型
        /// </summary>
        public int? NextVisitType { get; set; }

        /// <summary>
        /// 是否来自指定数据来源的客户
        /// </summary>
        public bool FromZalnotix => SourceSysTypeName == "丰厨";

        /// <summary>
        /// 拼音首字母
        /// </summary>
        public string? PinCode { get; set; }

        /// <summary>
        /// 终端渠道
        /// </summary>
        public string? CustChannelTypeName { get; set; }

        /// <summary>
        /// 联系人
        /// </summary>
        public string? CustContactor { get; set; }

        /// <summary>
        /// 地址
        /// </summary>
        public string? CustAddr { get; set; }

        /// <summary>
        /// 联系人+联系电话
        /// </summary>
        public string Contact
        {
            get
            {
                // Only when both name and phone are null or empty does the result collapse to a
                // single placeholder.
                if (string.IsNullOrEmpty(CustContactor) && string.IsNullOrEmpty(ContactTel))
                {
                    return "--";
                }
                // Newlines are stripped from the name, and a null part becomes "--". For example,
                // CustContactor "A\nB" with ContactTel null gives "AB --". An empty, non-null name
                // stays empty, which leaves a leading space before the phone.
                return $"{CustContactor?.Replace("\n", "") ?? "--"} {ContactTel ?? "--"}";
            }
        }

        /// <summary>
        /// 联系电话
        /// </summary>
        public string? ContactTel { get; set; }

        /// <summary>
        /// 是否有效名称
        /// </summary>
        public string? IsValidName { get; set; }

        /// <summary>
        /// 下次拜访业务员
        /// </summary>
        public string? CustEmpNames { get; set; }

        /// <summary>
        /// 经度
        /// </summary>
        public double Longitude { get; set; }

        /// <summary>
        /// 纬度
        /// </summary>
        public double Latitude { get; set; }

        /// <summary>
        /// 距离（单位：米）
        /// </summary>
        public double? Distance { get; set; }

        public string? PhotoPath { get; set; }

        public string? Remark { get; set; }

        public bool IsValid { get; set; }

        // 审计字段（创建/修改信息）
        public long CreateUserId { get; set; }

        /// <summary>
        /// Non-nullable, so it holds DateTime.MinValue if never set; ModifyTime behaves the same
        /// way.
        /// </summary>
        public DateTime CreateTime { get; set; }

        public long ModifyUserId { get; set; }

        public DateTime ModifyTime { get; set; }

        public string? CreateUserName { get; set; }

        public string? ModifyUserName { get; set; }

        /// <summary>
        /// 是否影相店
        /// </summary>
        public bool IsImageStore { get; set; }

        /// <summary>
        /// 是否连锁客户
        /// </summary>
        public bool IsChain { get; set; }

        public string IsChainName => IsChain ? "是" : "否";

        /// <summary>
        /// 连锁客户ID
        /// </summary>
        public long? ChainId { get; set; }

        /// <summary>
        /// 是否快速创建
        /// </summary>
        public bool IsQuick { get; set; }

        /// <summary>
        /// 连锁客户名称
        /// </summary>
        public string? ChainName { get; set; }
        #region INotifyPropertyChanged接口的实现
        /// <summary>
        /// The null-conditional invoke makes this a no-op when nothing is subscribed.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
        public event PropertyChangedEventHandler? PropertyChanged;
        #endregion
    }

    /// <summary>
    /// IsValid starts as true, and IsQueryNotSignOut and IsSelectReply are fixed to false. Each
    /// time window is a Begin/To pair of nullable dates, and either bound may be null.
    /// </summary>
    public class SubsidiaryCustomerVisitSummaryQueryCondition
    {
        public bool IsValid { get; set; } = true;

        public DateTime? SignInTimeBegin { get; set; }

        public DateTime? SignInTimeTo { get; set; }

        public DateTime? SignOutTimeBegin { get; set; }

        public DateTime? SignOutTimeTo { get; set; }

        public bool? IsAutoSignOut { get; set; }

        public bool IsQueryNotSignOut => false;

        public DateTime? VisitDate { get; set; }

        /// <summary>
        /// 是否回复 1为已回复 空为 未填写 0 为未回复
        /// </summary>
        public VisitReplyStatus? ReplyStatus { get; set; }

        /// <summary>
        /// 客户名称或者业务员名称
        /// </summary>
        public string? CustNameOrEmpName { get; set; }

        public bool IsSelectReply => false;

        /// <summary>
        /// 重点客户
        /// </summary>
        public bool? IsCrux { get; set; }
    }

    /// <summary>
    /// Code carries JsonIgnore, so Newtonsoft neither writes nor reads it, and it has to be set in
    /// code.
    /// </summary>
    public class UpdateMobileStdCustDto
    {
        public string? Name { get; set; }

        [Newtonsoft.Json.JsonIgnore]
        public string Code { get; set; }

        public long Id { get; set; }

        public double Longitude { get; set; }

        public double Latitude { get; set; }

        /// <summary>
        /// This list has no initializer and stays null until assigned, so callers must create it
        /// before adding photos.
        /// </summary>
        public List<UpdateMobileStdCustPhotoDto> Photos { get; set; }

        public string? Remark { get; set; }

        public DateTime? CreateTime { get; set; }

        public DateTime? ModifyTime { get; set; }

        public string? ErrorMsg { get; set; }

        /// <summary>
        /// 是否忽略参数验证，一般情况为false,点击确定创建客户的时候，进入创建参数验证窗口，该值为true.
        /// </summary>
        public bool IgnoreValidation { get; set; } = false;
    }

    public class UpdateMobileStdCustPhotoDto : IPhoto
    {
        public string? PhotoKey { get; set; }

        /// <summary>
        /// 照片类型
        /// </summary>
        public int PhotoTypeId { get; set; }

        /// <summary>
        /// 文件名
        /// </summary>
        public string? FileName { get; set; }

        /// <summary>
        /// 图片文件内容的二进制字符串(BASE64)
        /// </summary>
        public string? ImageBase64 { get; set; }

        /// <summary>
        /// 图片URL路径
        /// </summary>
        public string? PhotoPathUrl { get; set; }

        #region IPhoto
        /// <summary>
        /// Read-only mirror of PhotoPathUrl, so it follows later changes to that property and is
        /// null whenever it is null.
        /// </summary>
        public string? PhotoUrl => this.PhotoPathUrl;
        #endregion
    }

    /// <summary>
    /// IsValid is get-only and always true. MarketTypes has no initializer, so it stays null unless
    /// set.
    /// </summary>
    public class WholesaleMarketQueryCondition
    {
        public string? NameOrCode { get; set; }

        public string[] MarketTypes { get; set; }

        public bool IsValid { get; } = true;

        /// <summary>
        /// Province and city can each be given by id or by name; all four values are optional and
        /// null when not set.
        /// </summary>
        public long? ProvinceId { get; set; }

        public long? CityId { get; set; }

        public string? ProvinceName { get; set; }

        public string? CityName { get; set; }
    }
