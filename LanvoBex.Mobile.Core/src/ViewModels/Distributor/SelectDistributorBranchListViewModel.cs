/*
 * Paged, searchable lookup of distributor branches from which the user picks one. Init or
 * SearchCommand refreshes the list. Each page is queried with SearchText as CodeName and wrapped
 * in DistributorBranchModel rows, and the row whose id equals _selectId is flagged as selected.
 * Tapping an unselected row stores its id and hands its DTO to SelectDistributorBranchCallback.
 */
using LanvoBex.Mobile.Data.Models.BaseData;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Models.Customer.Distributor;
using LanvoBex.Mobile.Data.Request.BaseData;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Distributor
{
    public class SelectDistributorBranchListViewModel : BaseListPagingViewModel<DistributorBranchModel>
    {
        private ICustomerService _customerService;
        private IBaseDataService _baseDataService;

        /// <summary>
        /// Id of the chosen branch. It stays 0 until Init or a tap sets it, so no row is flagged
        /// unless a branch has id 0.
        /// </summary>
        long _selectId = 0;
        public SelectDistributorBranchListViewModel()
        {
            _customerService = GetService<ICustomerService>();
            _baseDataService = GetService<IBaseDataService>();
        }

        public string SearchText { get; set; }

        public Action<DistributorBranchResultDto> SelectDistributorBranchCallback
        {
            // The private getter lets callers assign the callback but not read it back.
            private get; set;
        }

        protected override async Task<List<DistributorBranchModel>> LoadDataAsync(int pageNumber, CancellationToken cancellationToken = default)
        {
            return await _baseDataService.LookupBranchAsync(new BranchQueryDto
            {
                CodeName = SearchText
            }, pageNumber, PageSize).ContinueWith(task =>
            {
                return task.Result.Select(item => new DistributorBranchModel(new DistributorBranchResultDto(item))
                {
                    IsSelected = item.Id == _selectId
                }).ToList();
            }, cancellationToken);
        }

        public ICommand SearchCommand => new Command(
            () =>
            {
                RefreshAsync();
            })
        ;


        public ICommand ItemClickCommand => new Command<ItemTappedEventArgs>(arg =>
        {

            var item = arg.Item as DistributorBranchModel;

            if (item.IsSelected)
            {
                return;
            }
            // Only _selectId changes here. IsSelected on rows already shown is left as it is, and
            // the new id is reflected only in rows built by later loads.
            _selectId = item.DistributorBranch.Id;


            SelectDistributorBranchCallback?.Invoke(item.DistributorBranch);
        });

        public void Init(long selectBranchId)
        {
            _selectId = selectBranchId;
            RefreshAsync();
        }
    }

    public class DistributorBranchModel : NotificationObject
    {
        bool _isSelected;
        public DistributorBranchModel(long id, string name, string code) : this(new DistributorBranchResultDto
        {
            Id = id,
            Name = name,
            Code = code,
        })
        { }

        public DistributorBranchModel(DistributorBranchResultDto distributorBranch)
        {
            DistributorBranch = distributorBranch;

            // Name is copied once at construction, so later changes to the DTO's Name do not show
            // here.
            Name = distributorBranch.Name;
        }

        public string Name { get; }

        public DistributorBranchResultDto DistributorBranch { get; }

        public bool IsSelected
        {
            get => _isSelected;
            set => SetProperty(ref _isSelected, value);
        }
    }
}
