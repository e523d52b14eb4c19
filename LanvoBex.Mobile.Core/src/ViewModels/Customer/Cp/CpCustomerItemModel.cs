/*
 * Holds one customer row for the CP customer list and turns its raw fields into display text,
 * icons, colours and visit or bill flags. The list code fills the plain properties, and every
 * derived getter recomputes from them on each read. Most properties raise no change notification.
 * Only ApproveState, IsDetailDownloaded and what they raise go through SetProperty. The parent
 * list view model supplies the fast-bill permission and command, so each row depends on its parent
 * staying alive.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Views.Customer.Cp;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer.Employ;
using System;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{
    public class CpCustomerItemModel : NotificationObject
    {
        /// <summary>
        /// Cache for EmployeeAndContactorDesc, filled on first read and never reset. After that
        /// read, later changes to Contactor, ContactPhone or Employee do not change that text.
        /// </summary>
        string _employeeAndContactorDesc;
        /// <summary>
        /// Owning list view model. It supplies HasFastBillAuth and the FastBillCommand that this
        /// row forwards itself to.
        /// </summary>
        CpCustomerListViewModelX _parent;

        public CpCustomerItemModel(CpCustomerListViewModelX parent)
        {
            _parent = parent;
        }

        public string Name { get; set; }
        public DateTime? MyVisitDate { get; set; }
        public string ContactPhone { get; set; }
        public string Contactor { get; set; }
        public string Photo { get; set; }
        public AddressInfo AddressInfo { get; set; }
        public double Distance { get; set; }
        public string Code { get; set; }
        /// <summary>The customer's AMap POI id (none: not located on the map).</summary>
        public string AMapPoiId { get; set; }
        /// <summary>The customer's cooperation label (ListItemDto.CustomerLable).</summary>
        public int CustomerLable { get; set; }
        public string ContractorName { get; set; }
        public bool IsZalnotixActivated { get; set; }
        public EmployeeDto Employee { get; set; }

        /// <summary>
        /// Returns "--" only when both parts are null or empty. Otherwise each null part becomes
        /// "--" and newlines are stripped from the name. For example, Contactor "Li\n" with no
        /// phone gives "Li --", while an empty but non-null Contactor with phone "123" gives "
        /// 123".
        /// </summary>
        public string ContactInfo => string.IsNullOrEmpty(Contactor) && string.IsNullOrEmpty(ContactPhone) ? "--" : $"{Contactor?.Replace("\n", "") ?? "--"} {ContactPhone ?? "--"}";
        public string DefaultEmpDesc => string.IsNullOrEmpty(Employee?.Name) && string.IsNullOrEmpty(Employee?.PhoneNumber) ? "--" : $"{Employee?.Name?.Replace("\n", "") ?? "--"} {Employee?.PhoneNumber ?? "--"}";
        public string EmployeeAndContactorDesc => _employeeAndContactorDesc ?? (_employeeAndContactorDesc = ContactInfo + " | " + DefaultEmpDesc);

        /// <summary>
        /// False while a visit is in progress or when MyVisitDate is null, since the lifted
        /// comparison with null yields false.
        /// </summary>
        public bool IsTodayVisited => !IsVisiting && MyVisitDate?.Date.Date == DateTime.Today;
        /// <summary>
        /// Mixes two sources: IsVisited checks VisitTime, while IsTodayVisited checks MyVisitDate.
        /// </summary>
        public bool IsNotTodayVisited => !IsTodayVisited && IsVisited;
        public bool IsEmployeeVisible => Employee != null || !string.IsNullOrEmpty(Contactor);
        public bool IsFromShop { get; set; }
        /// <summary>
        /// VisitTime is only dereferenced after IsVisited has ruled out null and MinValue. A date
        /// in the current or a later year shows month/day only, and an earlier year adds the year.
        /// ShowBilledTime follows the same pattern with DoBillDate.
        /// </summary>
        public string ShowVisitedTime => IsVisited ? (VisitTime.Value.Year >= DateTime.Today.Year ? VisitTime.Value.ToString("MM/dd") + " 拜访" : VisitTime.Value.ToString("yyyy/MM/dd") + " 拜访") : null;
        public string ShowBilledTime => IsDoBill ? (DoBillDate.Value.Year >= DateTime.Today.Year ? DoBillDate.Value.ToString("MM/dd") + " 成交" : DoBillDate.Value.ToString("yyyy/MM/dd") + " 成交") : null;

        public long Id { get; set; }

        public CpChannelType ChannelType { get; set; }

        public string TypeName { get; set; }
        /// <summary>
        /// Read from the parent on every get. No change notification is raised here when the
        /// parent's value changes.
        /// </summary>
        public bool HasFastBillAuth => _parent.HasFastBillAuth;

        /// <summary>
        /// A new Command is built on each read. It passes this row to the parent's command and does
        /// nothing if that command is null.
        /// </summary>
        public ICommand FastBillCommand => new Command(() => _parent.FastBillCommand?.Execute(this));
        /// <summary>
        /// Opens the employee list popup for this customer's Id, also building a new command on
        /// each read.
        /// </summary>
        public ICommand MoreEmployeeCommand => new AsyncCommand(() => NavigationHelper.PushPopupAsync(new CustomerEmployeeListPopupPage(Id)));

        public CpCustomerType TypeId { get; set; }
        public bool IsGolden { get; set; }
        public DateTime? VisitTime { get; set; }
        CpApproveStatus _approveState;
        public CpApproveStatus ApproveState
        {
            get => _approveState;
            set
            {
                SetProperty(ref _approveState, value);
                // ApproveStateSrc is computed from this value, so its change is raised here too,
                // or the bound icon would keep the old image.
                RaisePropertyChanged(nameof(ApproveStateSrc));
            }
        }

        internal Action DetailDownloadedChangedAction { get; set; }
        bool _isDetailDownloaded;
        public bool IsDetailDownloaded
        {
            get => _isDetailDownloaded;
            set
            {
                SetProperty(ref _isDetailDownloaded, value);
                // The callback runs after every set, including sets that leave the value
                // unchanged.
                DetailDownloadedChangedAction?.Invoke();
            }
        }

        /// <summary>
        /// Only the Add and Business states get an icon, and any other state yields null, so no
        /// image is shown. The string converts implicitly to an ImageSource.
        /// </summary>
        public ImageSource ApproveStateSrc => ApproveState == CpApproveStatus.Add ? "ICON_ADD_NOT_APPROVED" : ApproveState == CpApproveStatus.Business ? "ICON_MODIFY_NOT_APPROVED" : null;

        DateTime? _nextPlanVisitDate;
        public DateTime? NextPlanVisitDate
        {
            get => _nextPlanVisitDate;
            set
            {
                _nextPlanVisitDate = value;
                // A null date keeps the previous NextPlanVisitType rather than resetting it.
                if (!value.HasValue) return;
                var time = value.Value.Date;
                var today = DateTime.Today;
                // Both sides are midnight dates, so days is a whole number. Tomorrow gives 1
                // (Tomorrow) and today gives 0 (Today). Yesterday gives -1 (Other), as does
                // anything three or more days ahead. NextPlanVisitType raises no change
                // notification.
                var days = (time - today).TotalDays;
                if (days == 1) NextPlanVisitType = CpPlanVisitType.Tomorrow;
                else if (days == 2) NextPlanVisitType = CpPlanVisitType.AfterTomorrow;
                else if (days == 0) NextPlanVisitType = CpPlanVisitType.Today;
                else NextPlanVisitType = CpPlanVisitType.Other;
            }
        }
        public CpPlanVisitType NextPlanVisitType { get; private set; }

        /// <summary>
        /// DateTime.MinValue is treated the same as null, meaning no visit recorded.
        /// </summary>
        public bool IsVisited => VisitTime.HasValue && VisitTime.Value != DateTime.MinValue;
        public bool IsDoBill => DoBillDate.HasValue && DoBillDate.Value != DateTime.MinValue;
        public bool IsVisitBillVisible => IsVisiting || IsVisited || IsDoBill;

        public bool IsVisiting { get; set; }

        public CpCustomerBusinessType BusinessType { get; set; }

        public DateTime? DoBillDate { get; set; }

        public string ChannelTypeName
        {
            get
            {
                switch (ChannelType)
                {
                    case CpChannelType.Morden:
                        return "传";
                    case CpChannelType.Transition:
                        return "现";
                    case CpChannelType.OnLine:
                        return "电";
                    case CpChannelType.Special:
                        return "特";
                }

                // Channel types outside the four cases get no label.
                return null; ;
            }
        }
        public Color ChannelTypeBgColor
        {
            get
            {
                // Transition gets its own background, and every other type, including unmatched
                // ones, shares one colour.
                switch (ChannelType)
                {
                    case CpChannelType.Transition: return Color.FromHex("#FFDDDD");
                    case CpChannelType.Morden: return Color.FromHex("#D4F2EC");
                    case CpChannelType.OnLine: return Color.FromHex("#D4F2EC");
                    case CpChannelType.Special: return Color.FromHex("#D4F2EC");
                }

                return Color.FromHex("#D4F2EC");
            }
        }

        public ImageSource ChannelTypeIcon
        {
            get
            {
                // Unmatched channel types fall back to the Special icon.
                switch (ChannelType)
                {
                    case CpChannelType.Transition: return "ICON_CHANNEL_MORDEN";
                    case CpChannelType.Morden: return "ICON_CHANNEL_TRANDITION";
                    case CpChannelType.OnLine: return "ICON_CHANNEL_ONLINE";
                    case CpChannelType.Special: return "ICON_CHANNEL_SEPCIAL";
                }
                return "ICON_CHANNEL_SEPCIAL";
            }
        }

        public Color ChannelTypeTextColor
        {
            get
            {
                // As with the background, Transition gets its own text colour and all other types
                // share one.
                switch (ChannelType)
                {
                    case CpChannelType.Morden: return Color.FromHex("#00A688");
                    case CpChannelType.Transition: return Color.FromHex("#FF4949");
                    case CpChannelType.OnLine: return Color.FromHex("#00A688");
                    case CpChannelType.Special: return Color.FromHex("#00A688");
                }

                return Color.FromHex("#00A688");
            }
        }

        public bool HadPhoneNumber => !string.IsNullOrEmpty(ContactPhone);
    }
}
