/*
 * A customer list item for data binding. Most members are plain data, while several get-only
 * members turn raw values into display text or visibility flags. The date flags treat both null
 * and DateTime.MinValue as missing, and NextVisitTag measures NextVisitTime against today's date.
 * Contact, DefaultEmpDesc and EmployeeAndContactorDesc build "name phone" strings with "--"
 * placeholders, and EmployeeAndContactorDesc caches its first result. Within the class only the
 * IsDetailDownloaded setter raises PropertyChanged, so changes to other members send no
 * notification to bindings.
 */
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer.Fb;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace LanvoBex.Mobile.Data.Models.Customer
{
    /// <summary>
    /// 客户列表项
    /// </summary>
    public class CustomerQueryRetDto:INotifyPropertyChanged
    {
        public long Id { get; set; }

        public string Code { get; set; }

        public string Name { get; set; }

        public string FullPhotoPath { get; set; }


        /// <summary>
        /// the property "IsShowReply" is used to show "reply button"
        /// </summary>
        public bool IsShowReply { get; set; }

        #region 分销中心  客户标签
        public string CustomerLableName { get; set; }
        public int CustomerLable { get; set; }

        public string CustomerSalesLabel { get; set; }
        #endregion

        /// <summary>
        /// 是真厨客户关系 1:关联 0：未关联
        /// </summary>
        public bool? IsRelFcCust { get; set; }

        /// <summary>
        /// Reads a null IsRelFcCust as false, so an unknown relation counts as not activated.
        /// </summary>
        public bool IsZalnotixActivated => IsRelFcCust.GetValueOrDefault();

        /// <summary>
        /// 客户列表样式
        /// </summary>
        public string DisplayName
        {
            get
            {
                return Name;
            }
        }

        public List<ProductLineLabel> ProdlineLables { get; set; }

        public long BussLineId { get; set; }

        public string BussLineName { get; set; }

        public long CustChannelTypeId { get; set; }

        public long CustTypeId { get; set; }

        public long PriceSetId { get; set; }

        public long CompBranchId { get; set; }

        public long DistributorId { get; set; }

        public long CompanyId { get; set; }

        public long AddrTypeId { get; set; }

        public string CompBranchName { get; set; }

        public string CustTypeName { get; set; }

        public string PriceSetName { get; set; }

        public long SourceSysTypeId { get; set; }
        /// <summary>
        /// 来源系统
        /// </summary>
        public string SourceSysTypeName { get; set; }
        /// <summary>
        /// 最近到单日期
        /// </summary>
        public DateTime? DoBillDate { get; set; }
        /// <summary>
        /// DateTime.MinValue is treated like null, so a default date sent as the minimum value does
        /// not count as a real order date.
        /// </summary>
        public bool HasDoBillDate => DoBillDate.HasValue && DoBillDate.Value != DateTime.MinValue;

        /// <summary>
        /// 最近拜访日期
        /// </summary>
        public DateTime? VisitDate { get; set; }
        /// <summary>
        /// Same rule as HasDoBillDate; IsVisitBillVisible below is true when either of the two
        /// dates is real.
        /// </summary>
        public bool HasVisitDate => VisitDate.HasValue && VisitDate.Value != DateTime.MinValue;
        /// <summary>
        /// 客户拜访单信息是否可见
        /// </summary>
        public bool IsVisitBillVisible => this.HasDoBillDate || this.HasVisitDate;

        /// <summary>
        /// 下次拜访时间
        /// </summary>
        public DateTime? NextVisitTime { get; set; }
        /// <summary>
        /// 下次拜访标签
        /// </summary>
        public string NextVisitTag
        {
            get
            {
                // Returns empty when there is no time or the date is in the past; comparing only
                // the .Date parts ignores the time of day, so 23:59 today still counts as today.
                if (!NextVisitTime.HasValue || NextVisitTime.Value.Date < DateTime.Today)
                {
                    return string.Empty;
                }
                // Both operands are midnight values, so TotalDays is a whole number and the exact
                // matches in the switch work; for example, tomorrow 09:00 gives 1.0.
                var differenceDay=NextVisitTime.Value.Date - DateTime.Today;
                // A gap of 0, 1 or 2 days each maps to its own one-character label; 3 or more days
                // gives an empty string.
                return differenceDay.TotalDays switch
                {
                    0 => "今",
                    1 => "明",
                    2 => "后",
                    _ => string.Empty,
                };
            }
        }
        /// <summary>
        /// 是否显示下次拜访时间
        /// </summary>
        public bool ShowNextVisitTime
        {
            get
            {
                // Shown only for NextVisitType 0 through 3; null, negative values and values of 4
                // or more hide the next-visit time.
                return NextVisitType.HasValue && NextVisitType.Value >= 0 && NextVisitType.Value < 4;
            }
        }
        /// <summary>
        /// 下次拜访状态类型
        /// </summary>
        public int? NextVisitType { get; set; }

        public bool FromZalnotix
        {
            get
            {
                // Decided by an exact string match on SourceSysTypeName rather than on
                // SourceSysTypeId, so a null name or any other spelling gives false.
                return SourceSysTypeName == "丰厨";
            }
        }

        /// <summary>
        /// 注册ID
        /// </summary>
        public string PinCode { get; set; }

        public string CustChannelTypeName { get; set; }

        public string CustContactor { get; set; }

        public string CustAddr { get; set; }

        public string Contact
        {
            get
            {
                // When both contactor and phone are null or empty, returns a single "--" instead
                // of "-- --".
                if (string.IsNullOrEmpty(CustContactor) && string.IsNullOrEmpty(ContactTel))
                {
                    return "--";
                }
                // Newlines are removed from the contactor name, and a null part becomes "--". An
                // empty part stays empty, so contactor "" and phone "123" give " 123", and "A\nB"
                // becomes "AB".
                return (CustContactor?.Replace("\n", "") ?? "--") + " " + (ContactTel ?? "--");
            }
        }

        public string DefaultEmpDesc
        {
            get
            {
                // Same pattern as Contact, using DefaultEmployee's Name and PhoneNumber; a null
                // DefaultEmployee makes both parts null and returns "--".
                if (string.IsNullOrEmpty(DefaultEmployee?.Name) && string.IsNullOrEmpty(DefaultEmployee?.PhoneNumber))
                {
                    return "--";
                }
                return (DefaultEmployee?.Name?.Replace("\n", "") ?? "--") + " " + (DefaultEmployee?.PhoneNumber ?? "--");
            }
        }

        public string ContactTel { get; set; }

        public string IsValidName { get; set; }

        public string CustEmpNames { get; set; }

        public double Longitude { get; set; }

        public double Latitude { get; set; }

        public double? Distance { get; set; }

        public string PhotoPath { get; set; }

        public string Remark { get; set; }

        public bool IsValid { get; set; }

        public long CreateUserId { get; set; }

        public DateTime CreateTime { get; set; }

        public long ModifyUserId { get; set; }

        public DateTime ModifyTime { get; set; }

        public string CreateUserName { get; set; }

        public string ModifyUserName { get; set; }

        public bool IsImageStore { get; set; }

        public EmployeeDto DefaultEmployee { get; set; }

        /// <summary>
        /// Computed on first read and then returned from _employeeAndContactorDesc, so it reflects
        /// the contact and employee fields as they were at that read; with everything empty it is
        /// "-- | --".
        /// </summary>
        public string EmployeeAndContactorDesc { get => _employeeAndContactorDesc ?? (_employeeAndContactorDesc = Contact + " | " + DefaultEmpDesc); }

        private string _employeeAndContactorDesc;


        public bool IsChain { get; set; }

        public string IsChainName
        {
            get { return IsChain ? "是" : "否"; }
        }

        public bool IsShowCoupon
        {
            // True only when RennorixCouponAmount has a value greater than zero; null, zero and
            // negative amounts all give false.
            get { return RennorixCouponAmount.HasValue ? RennorixCouponAmount.GetValueOrDefault().CompareTo(decimal.Zero) > 0 : false; }
        }
        /// <summary>
        /// A null amount is written as 0 through GetValueOrDefault.
        /// </summary>
        public string CouponText { get { return $"可用券¥{RennorixCouponAmount.GetValueOrDefault()}"; } }

        public decimal? RennorixCouponAmount { get; set; }

        /// <summary>
        /// 连锁系统Id
        /// </summary>
        public long? ChainId { get; set; }
        /// <summary>
        /// 连锁系统名称
        /// </summary>
        public string ChainName { get; set; }
        /// <summary>
        /// NType类型客户
        /// </summary>
        public bool? IsDalviTorCust { get; set; }
        /// <summary>
        /// Ntype类型文本
        /// </summary>
        public string IsDalviTorCustName { get; set; }

        public string DalviTorCustName { get; set; }

        public DalviTor? DalviTorClass { get; set; }

        /// <summary>
        /// 是否有拜访记录
        /// </summary>
        public bool HasVisit { get; set; }
        /// <summary>
        /// 是否来自门店巡检
        /// </summary>
        public bool IsFromShop { get; set; }
        /// <summary>
        /// 高德POI id
        /// </summary>
        public string AMapPoiId { get; set; }

        public bool IsAutoCreateFromAmap { get; set; }
        /// <summary>
        /// 客户信息（Amap）是否未完成
        /// </summary>
        public bool? IsAmapCompleted { get; set; }

        /// <summary>
        /// 标准客户农贸属性
        /// </summary>
        public string StdCustFarmersMarketAttr { get; set; }

        /// <summary>
        /// 商户投资类型
        /// </summary>
        public string StdCustInvestType { get; set; }

        /// <summary>
        /// 商户分类
        /// </summary>
        public string StdCustClassification { get; set; }

        /// <summary>
        /// 商户拜访频率
        /// </summary>
        public string StdCustVisitFrequency { get; set; }

        /// <summary>
        /// Backing field that lets the setter raise PropertyChanged, so bound views can refresh
        /// when the flag changes.
        /// </summary>
        private bool _isDetailDownloaded;

        /// <summary>
        /// 是否已缓存客户详情
        /// </summary>
        public bool IsDetailDownloaded
        {
            get => _isDetailDownloaded;
            set
            {
                _isDetailDownloaded = value;
                // Raised on every assignment, even when the new value equals the old one.
                RaisePropertyChanged(nameof(IsDetailDownloaded));
            }
        }

        /// <summary>
        /// Public, so callers can raise a notification for any property name; the null-conditional
        /// invoke does nothing when no handler is attached.
        /// </summary>
        public void RaisePropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public string BusinessLine { get; set; }

        public string CompBranch { get; set; }

        public string CustVisitTypeDesc { get; set; }

        public long CustVisitTypeId { get; set; }

        public string CustomerTypChannelType { get; set; }

        public string CustomerType { get; set; }

        public string ExtProdlineName { get; set; }

        public string ProdlineLable { get; set; }

        public List<ProductLineLabel> ProductLineLabels { get; set; }

        public string SaleDivision { get; set; }

        public int SaleDivisionId { get; set; }

        public string SourceSystem { get; set; }
    }
}
