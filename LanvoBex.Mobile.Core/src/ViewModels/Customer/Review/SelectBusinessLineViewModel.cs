/*
 * Lets the user pick a branch, a business line and, where one applies, a channel type, then
 * returns them as a Result. The choices cascade: the constructor loads branches and picks the
 * first. The SelectedBranch setter then loads that branch's business lines and picks the first,
 * and the SelectedBusinessLine setter loads its channel types as filter buttons. Any change higher
 * up clears the channel choice. CheckInput checks the final choice and builds the Result.
 */
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms.Internals;
using System.Collections.Specialized;
using System.Linq;
using LanvoBex.Mobile.Core.Extensions;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Review;

public class SelectBusinessLineViewModel : ViewModelBase
{
    private IBaseDataService _baseDataService;

    public ObservableRangeCollection<BranchLookupDto> Branches { get; } = new ObservableRangeCollection<BranchLookupDto>();
    public ObservableRangeCollection<CustomerBusinessLineDto> BusinessLines { get; } = new();
    public ObservableRangeCollection<FilterButtonModel<CustomerChannelTypeLookupDto>> ChannelTypes { get; } = new();

    private BranchLookupDto _selectedBranch;
    private CustomerBusinessLineDto _selectedBusinessLine;
    private BusinessLineEnum _selectedBusinessLineIdEnum;

    public SelectBusinessLineViewModel()
    {
        _baseDataService = GetService<IBaseDataService>();

        // Starts without being awaited, so the lists fill in later as each query returns.
        FetchBranchesAsync();
    }

    public BranchLookupDto SelectedBranch
    {
        get => _selectedBranch;
        set
        {
            // Null is ignored, and so is a branch with the current Id, so picking the same branch
            // again does not reload.
            if (value != null && _selectedBranch?.Id != value.Id)
            {
                SetProperty(ref _selectedBranch, value);

                SelectedChannelType = null;
                ChannelTypes.ForEach(c => c.IsSelected = false);

                FetchBusinessLinesAsync();
            }
        }
    }

    public CustomerBusinessLineDto SelectedBusinessLine
    {
        get => _selectedBusinessLine;
        set
        {
            // Unlike SelectedBranch, this accepts null. Null clears the line and the channel
            // choice but leaves the ChannelTypes buttons in place.
            if (_selectedBusinessLine?.Id != value?.Id)
            {
                SetProperty(ref _selectedBusinessLine, value);

                SelectedChannelType = null;
                ChannelTypes.ForEach(c => c.IsSelected = false);

                // The Id is cast to int and then to the enum, with 0 used for null. For example, a
                // line with Id 3 gives (BusinessLineEnum)3.
                SelectedBusinessLineIdEnum = (BusinessLineEnum) (int) (value?.Id ?? 0);

                if (value != null)
                {
                    FetchChannelTypesAsync();
                }
            }
        }
    }

    public BusinessLineEnum SelectedBusinessLineIdEnum
    {
        get => _selectedBusinessLineIdEnum;
        set => SetProperty(ref _selectedBusinessLineIdEnum, value);
    }

    public CustomerChannelTypeLookupDto SelectedChannelType { get; set; }

    private async Task FetchBranchesAsync()
    {
        Branches.Clear();

        // Only valid branches are requested, with page arguments 1 and int.MaxValue.
        var result = await _baseDataService.LookupBranchAsync(new BranchQueryDto()
        {
            IsValid = true,
        }, 1, int.MaxValue).IgnoreExceptionAsync();

        if (result != null)
        {
            Branches.AddRange(result, NotifyCollectionChangedAction.Add);
            // Setting the first branch runs its setter, which starts loading that branch's
            // business lines.
            SelectedBranch = Branches.FirstOrDefault();
        }
    }

    private async Task FetchBusinessLinesAsync()
    {
        if (SelectedBranch == null)
        {
            return;
        }

        BusinessLines.Clear();

        var result = await _baseDataService.QueryBusinessLineByMdpIdAsync(SelectedBranch.MdpId).IgnoreExceptionAsync();
        if (result != null)
        {
            BusinessLines.AddRange(result, NotifyCollectionChangedAction.Add);
            // Setting the first line runs its setter, which starts loading its channel types.
            SelectedBusinessLine = BusinessLines.FirstOrDefault();
        }
    }

    private async Task FetchChannelTypesAsync()
    {
        if (SelectedBusinessLine == null)
        {
            return;
        }

        // Handlers come off the old buttons before the buttons are dropped, so those buttons no
        // longer change SelectedChannelType.
        foreach (var item in ChannelTypes)
        {
            item.ButtonSelected -= OnChannelSelected;
        }

        ChannelTypes.Clear();

        // The Fb line gets no channel types, so the list stays empty.
        if (SelectedBusinessLine.Id == (long)BusinessLineEnum.Fb)
        {
            return;
        }

        var result = await _baseDataService
            .QueryChannelTypeByBusinessLineIdAsync(SelectedBranch.MdpId, SelectedBusinessLine.Id)
            .ContinueWith(task =>
            {
                // The channel type with Id 2 is left out, and for a repeated Id only the first
                // entry is kept. For example, Ids 1, 2, 3, 3 give 1 and 3.
                return task.Result.Where(c =>
                        c.Id != 2L)
                    .GroupBy(c => c.Id).Select(c => c.FirstOrDefault()).ToList();
            }).IgnoreExceptionAsync();
        
        // Cleared again after the await, because the list may have changed while the query ran.
        ChannelTypes.Clear();

        if (result != null)
        {
            var filterBtns = result.Select(c => new FilterButtonModel<CustomerChannelTypeLookupDto>(c.Name, c)).ToList();
            ChannelTypes.AddRange(filterBtns, NotifyCollectionChangedAction.Add);

            foreach (var item in ChannelTypes)
            {
                item.ButtonSelected += OnChannelSelected;
            }
        }
    }

    private void OnChannelSelected(object sender, FilterButtonModel<CustomerChannelTypeLookupDto> e)
    {
        SelectedChannelType = e.Data;
        // Only the sender's button stays marked, so one channel is selected at a time.
        ChannelTypes.ForEach(c => c.IsSelected = (c == e));
    }

    /// <summary>
    /// Checks run in order: branch, then business line, then channel, and a channel is required
    /// only for Cp. On failure, message holds the prompt and result is null. On success, message is
    /// null.
    /// </summary>
    public bool CheckInput(out string message, out Result result)
    {
        if (SelectedBranch == null)
        {
            message = "请选择户头";
            result = null;
            return false;
        }

        if (SelectedBusinessLine == null)
        {
            message = "请选择业务线";
            result = null;
            return false;
        }

        if (SelectedBusinessLine.Id == (long)BusinessLineEnum.Cp && SelectedChannelType == null)
        {
            message = "请选择渠道";
            result = null;
            return false;
        }

        message = null;
        result = new Result()
        {
            BusinessLineId = SelectedBusinessLine.Id,
            BusinessLineName = SelectedBusinessLine.Name,
            BusinessLineCode = SelectedBusinessLine.Code,
            BranchId = SelectedBranch.Id,
            BranchName = SelectedBranch.Name,
            DistributorId = SelectedBranch.DistributorId,
            ChannelTypeId = SelectedChannelType?.Id,
            ChannelTypeName = SelectedChannelType?.Name,
            ChannelTypeCode = SelectedChannelType?.Code,
            CompanyId = SelectedBranch.CompanyId,
        };
        return true;
    }
}
/// <summary>
/// Returned by CheckInput. The channel fields stay null when no channel was chosen.
/// </summary>
public class Result
{
    public long BranchId { get; set; }
    public string BranchName { get; set; }
    public long DistributorId { get; set; }
    public long BusinessLineId { get; set; }
    public string BusinessLineName { get; set; }
    public string BusinessLineCode { get; set; }
    public long? ChannelTypeId { get; set; }
    public string ChannelTypeCode { get; set; }
    public string ChannelTypeName { get; set; }
    public long CompanyId { get; set; }
}
