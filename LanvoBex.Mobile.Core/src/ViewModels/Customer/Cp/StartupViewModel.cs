/*
 * Drives the intake guide. Initialize loads all valid branches, and choosing a branch loads that
 * branch's customer channel types. A channel type is shown only if its code is in the allowed set
 * and its business line code is BL001. Setting Arg can narrow the allowed codes. Picking a channel
 * type makes it the only selected entry. OkCommand checks the company, branch and channel type,
 * then hands a StartupCallbackArgs to OkCallback, while CancelCommand just calls CancelCallback.
 */
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Customer.Common;
using LanvoBex.Mobile.Core.Views.Customer.Cp;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Interfaces;
using System.Collections.Generic;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Models;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp
{
    /// <summary>
    /// 进件引导
    /// </summary>
    public class StartupViewModel : ViewModelBase
    {
        private readonly IBaseDataService _service;
        /// <summary>
        /// Default set of channel codes a channel type must match to be offered.
        /// </summary>
        private static readonly string[] ValidChannelCodes = new[] { "17681", "17680", "17679" };

        public StartupViewModel()
        {
            _service = GetService<IBaseDataService>();
        }

        public ObservableCollection<BranchPickItemModel> Branches { get; } = new ObservableCollection<BranchPickItemModel>();
        public ObservableCollection<CustChannelTypePickItemModel> ChannelTypes { get; } = new ObservableCollection<CustChannelTypePickItemModel>();

        /// <summary>
        /// Per-instance allowed codes. Arg can only shrink this set.
        /// </summary>
        private string[] _validChannelCodes = ValidChannelCodes;
        public StartupArg Arg
        {
            // Write-only, and it must be set before a branch is chosen, because filtering happens
            // while channel types load. A non-empty RestrictChannel keeps only the shared codes:
            // {"17680", "X"} leaves {"17680"}. No overlap leaves an empty set, which shows no
            // channel types. A null or empty RestrictChannel changes nothing, and repeated sets
            // narrow further.
            set
            {
                if (value?.RestrictChannel?.Length > 0)
                {
                    _validChannelCodes = _validChannelCodes.Intersect(value.RestrictChannel).ToArray();
                }
            }
        }

        private BranchPickItemModel _selectedBranch;
        public BranchPickItemModel SelectedBranch
        {
            get => _selectedBranch;
            set
            {
                // Assigning the same object again skips both the notification and the reload.
                if (ReferenceEquals(_selectedBranch, value)) return;

                _selectedBranch = value;
                RaisePropertyChanged(nameof(SelectedBranch));

                // A null branch clears the channel types and selection without starting a lookup.
                LoadChannelTypes(value?.MdpId);
            }
        }

        /// <summary>
        /// Set only by a channel-type pick. LoadChannelTypes resets it to null whenever the branch
        /// changes.
        /// </summary>
        private CustChannelTypePickItemModel SelectedCustChannelType { get; set; }

        public System.Action<StartupCallbackArgs> OkCallback { get; set; }
        public System.Action CancelCallback { get; set; }

        public ICommand CancelCommand
        {
            get
            {
                return new Command(() =>
                {
                    CancelCallback?.Invoke();
                });
            }
        }
        public ICommand OkCommand
        {
            get
            {
                return new Command(() =>
                {
                    // Company ids of 1 or less are rejected before any selection is checked.
                    if (PreferenceService.CompanyId <= 1)
                    {
                        DialogService.Alert(Resource.Common_Message_OnlyDistributorAllowed);
                        return;
                    }

                    // A branch with Id 0 or less counts as no selection.
                    var selectedBranch = SelectedBranch;
                    if (selectedBranch == null || selectedBranch.Id <= 0)
                    {
                        DialogService.Alert("请选择户头");
                        return;
                    }

                    if (SelectedCustChannelType == null)
                    {
                        DialogService.Alert("请选择客户渠道");
                        return;
                    }

                    // Branch fields come from the chosen branch, and the channel and business-line
                    // fields come from the chosen channel type. The remaining properties of the
                    // arguments stay unset.
                    var callbackArgs = new StartupCallbackArgs
                    {
                        CompanyId = SelectedBranch.CompanyId,
                        DistributorId = SelectedBranch.DistributorId,
                        BranchId = SelectedBranch.Id,
                        CustChannelTypeId = SelectedCustChannelType.Id,
                        BranchName = SelectedBranch.Name,
                        CustChannelTypeName = SelectedCustChannelType.Name,
                        CustChannelTypeCode = SelectedCustChannelType.Code,

                        BusinessLineId = SelectedCustChannelType.BusinessLineId,
                        BusinessLineName = SelectedCustChannelType.BusinessLineName,
                        BusinessLineCode = SelectedCustChannelType.BusinessLineCode,
                    };
                    OkCallback?.Invoke(callbackArgs);
                });
            }
        }
        
        /// <summary>
        /// Exclusive selection by reference: only the tapped instance stays selected, and all
        /// others are cleared.
        /// </summary>
        private void HandleCustChannelTypeSelected(CustChannelTypePickItemModel item)
        {
            foreach (var itemModel in ChannelTypes)
            {
                itemModel.Selected = ReferenceEquals(itemModel, item);
            }
            SelectedCustChannelType = item;
        }


        /// <summary>
        /// This is async void. All valid branches are requested in a single page of int.MaxValue
        /// rows. A null result, returned through IgnoreExceptionAsync, leaves Branches as it was.
        /// </summary>
        public async void Initialize()
        {
            var result = await _service.LookupBranchAsync(new BranchQueryDto()
            {
                IsValid = true
            }, 1, int.MaxValue).IgnoreExceptionAsync();

            if (result == null) return;

            foreach (var dto in result)
            {
                // Company, distributor, MdpId and IsBefValid are copied here, because channel
                // loading needs MdpId and OkCommand needs the company and distributor ids.
                var model = new BranchPickItemModel(dto)
                {
                    CompanyId = dto.CompanyId,
                    DistributorId = dto.DistributorId,
                    MdpId = dto.MdpId,
                    IsBefValid = dto.IsBefValid,
                };
                Branches.Add(model);
            }
        }

        /// <summary>
        /// Generation counter for channel-type loads. Each branch change increments it.
        /// </summary>
        private int _channelTypesVersion;

        /// <summary>
        /// async void: results of a lookup started for an earlier branch are discarded once a
        /// newer branch has been chosen.
        /// </summary>
        private async void LoadChannelTypes(long? mdpId)
        {
            // The list and selection are cleared at once, so a channel type from the previous
            // branch cannot be submitted while the new list loads.
            ChannelTypes.Clear();
            SelectedCustChannelType = null;
            // Incremented before the null check, so choosing no branch also invalidates a pending
            // lookup. For example, branch A takes version 1 and branch B takes version 2. When A's
            // lookup returns, 1 is not 2, and its results are dropped.
            var version = ++_channelTypesVersion;

            if (!mdpId.HasValue) return;

            try
            {
                var types = await _service.LookupCustomerChannelTypeAsync(mdpId.Value);
                // A response from an older branch is discarded here, before anything is added.
                if (version != _channelTypesVersion) return;
                foreach (var dto in types)
                {
                    // Both tests must pass, and the business-line comparison ignores case.
                    if (_validChannelCodes.Contains(dto.Code) && dto.BussLineCode.Equals("BL001", System.StringComparison.OrdinalIgnoreCase))
                    {
                        var model = new CustChannelTypePickItemModel(dto)
                        {
                            SelectedCallback = HandleCustChannelTypeSelected,
                            BusinessLineId = dto.BussLineId,
                            BusinessLineName = dto.BussLineName,
                            BusinessLineCode = dto.BussLineCode,
                        };
                        ChannelTypes.Add(model);
                    }
                }
            }
            catch (System.Exception ex)
            {
                // Lookup failures become a toast. Whatever was added before the failure stays in
                // ChannelTypes.
                DialogService.Toast(ex.GetPromptMessage());
            }
        }
    }

    /// <summary>
    /// Carries the intake context to OkCallback. OkCommand fills the company, distributor, branch,
    /// business-line and channel fields. The name, address, location, region, AMap id and photo
    /// fields are not set by this view model.
    /// </summary>
    public class StartupCallbackArgs
    {
        public long CompanyId { get; set; }
        public long DistributorId { get; set; }
        
        public long BranchId { get; set; }
        public string BranchName { get; set; }

        public long BusinessLineId { get; set; }
        public string BusinessLineName { get; set; }
        public string BusinessLineCode { get; set; }

        public long CustChannelTypeId { get; set; }
        public string CustChannelTypeName { get; set; }
        public string CustChannelTypeCode { get; set; }

        public string CustName { get; set; }
        public AddressInfo AddressInfo { get; set; }
        public AMapLocationInfo ConvertLocationInfo { get; set; }

        public string RegionFullName { get; set; }
        public string RegionFullPath { get; set; }
        public long? RegionId { get; set; }
        
        public string MisControlAMapCustId { get; set; }

        public List<CommonPhotoDto> Photos { get; set; }
    }
}
