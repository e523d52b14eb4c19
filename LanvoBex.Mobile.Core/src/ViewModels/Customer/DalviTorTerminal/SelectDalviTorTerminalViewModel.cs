/*
 * Lets the user pick terminals from a searchable list and hands the chosen ones back through
 * ItemCommited. Init adds the preselected Ids and starts a refresh. Each refresh queries the
 * customer service with SearchText, and Convertor turns the rows into models, ticking those whose
 * Id is in _selectIds. ItemClickCommand keeps _selectIds and _selectItems in step with every tap,
 * so choices survive a new search. OnCommitClick merges the ticked rows of the current list with
 * chosen terminals the list no longer shows.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Models.Common;
using LanvoBex.Mobile.Data.Models.Customer.DalviTorTerminal;
using LanvoBex.Mobile.Data.Request.Customer.DalviTorTerminal;
using LanvoBex.Mobile.Service.Interfaces;
using System.Linq;
using System;
namespace LanvoBex.Mobile.Core.ViewModels.Customer.DalviTorTerminal
{
    public class SelectDalviTorTerminalViewModel : BaseListPagingViewModel<Data.Models.Customer.DalviTorTerminal.DalviTorTerminalInfoDto, SelectDalviTorTerminalModel>
    {
        private const string TypeCodeOrName = "CodeOrName";
        private const string TypePinCode = "PinCode";
        private const string TypeDetailAddr = "DetailAddr";
        private ICustomerService _customerService;
        public SelectDalviTorTerminalViewModel()
        {
            _customerService = GetService<ICustomerService>();
            SetForbiddenLoadMore();
        }

        public string SearchText { get; set; }

        /// <summary>
        /// Ids that show as ticked. Init and taps fill it, and Convertor reads it each time rows
        /// are built.
        /// </summary>
        private List<long> _selectIds = new List<long>();

        /// <summary>
        /// Terminals ticked by a tap. Init adds nothing here, so a preselected terminal is
        /// committed only while the current list shows it ticked.
        /// </summary>
        private List<DalviTorTerminalInfoDto> _selectItems = new List<DalviTorTerminalInfoDto>();

        public System.Action<IEnumerable<DalviTorTerminalInfoDto>> ItemCommited;

        /// <summary>
        /// selectIds may be null. The Ids are appended to any already held, and the refresh starts
        /// without being awaited.
        /// </summary>
        public void Init(List<long> selectIds)
        {
            if(selectIds!= null)
            {
                _selectIds.AddRange(selectIds);
            }
            RefreshAsync();
        }

        /// <summary>
        /// Only the search text and IsNCustRelationship=false go into the query, and SearchText is
        /// passed on as it is, even when null or empty.
        /// </summary>
        private DalviTorTerminalQueryCondition GenerateQueryCondition()
        {
            var queryCondition = new DalviTorTerminalQueryCondition()
            {
                CodeOrName= SearchText,
                IsNCustRelationship=false
            };
            return queryCondition;
        }

        protected override async Task<List<DalviTorTerminalInfoDto>> LoadDataAsync(int pageNumber,
            CancellationToken cancellationToken = new CancellationToken())
        {
            var queryCondition = GenerateQueryCondition();
            // pageNumber is ignored, so every page request returns the same full result for the
            // current search; load-more is therefore off.
            return await _customerService.QueryDalviTorTerminalInfoListAsync(queryCondition, cancellationToken)
                .ContinueWith(task =>
                {
                    return task.Result;
                });
        }

        /// <summary>
        /// A null list gives null, not an empty list, because of the ?. calls. IsSelected is true
        /// when _selectIds holds the item's Id. For example, with _selectIds {5}, the row with Id 5
        /// comes out ticked and the row with Id 6 does not.
        /// </summary>
        protected override System.Func<List<DalviTorTerminalInfoDto>, Task<List<SelectDalviTorTerminalModel>>> Convertor =>
            new Func<List<DalviTorTerminalInfoDto>, Task<List<SelectDalviTorTerminalModel>>>(items =>
                Task.FromResult(items?.Select(item =>
                {
                    var model = new SelectDalviTorTerminalModel(item)
                    {
                        IsSelected = _selectIds?.Contains(item.Id) ?? false
                    };
                    if (model.IsSelected)
                    {
                        _selectIds.Add(model.Origin.Id);
                    }
                    else
                    {
                        _selectIds.Remove(model.Origin.Id);
                    }
                    return model;
                })?.ToList()));
        /// <summary>
        /// Runs as async void, so the caller is not told when ItemCommited fires.
        /// </summary>
        protected override async void OnCommitClick()
        {
            var datas =await Task.Run(() => {
                // The chosen items of the current list, then the terminals chosen here that the
                // search no longer shows.
                return ItemsSource.Where(item => item.IsSelected).Select(item => item.Origin)
                    .Concat(_selectItems.Where(chosen => !ItemsSource.Any(item => item.Origin.Id == chosen.Id)));
            });
            ItemCommited?.Invoke(datas);
        }

        public System.Windows.Input.ICommand SearchCommand
        {
            get
            {
                // A new command is built on each read. Running it reloads the list for the current
                // SearchText, and ticks carry over through _selectIds.
                return new Xamarin.Forms.Command(() =>
                {
                    RefreshAsync();
                });
            }
        }
        public System.Windows.Input.ICommand ItemClickCommand
        {
            get
            {
                return new Xamarin.Forms.Command(async (param) =>
                {
                    // Only taps whose item is a SelectDalviTorTerminalModel are handled, and any
                    // other parameter is ignored.
                    if(param is Xamarin.Forms.ItemTappedEventArgs eventArgs)
                    {
                        if(eventArgs.Item is SelectDalviTorTerminalModel item){
                            // Toggling updates the model, the Id list and the chosen terminals, so
                            // the change lasts across searches and refreshes.
                            item.IsSelected = !item.IsSelected;
                            if (item.IsSelected)
                            {
                                _selectIds.Add(item.Origin.Id);
                                _selectItems.Add(item.Origin);
                            }
                            else
                            {
                                // RemoveAll drops every copy of the Id, so a terminal whose Id was
                                // added more than once ends fully unticked.
                                _selectIds.RemoveAll(id => id == item.Origin.Id);
                                _selectItems.RemoveAll(chosen => chosen.Id == item.Origin.Id);
                            }
                        }
                    }
                });
            }
        }
    }
    public class SelectDalviTorTerminalModel : SelectItemModel<DalviTorTerminalInfoDto>
    {
        /// <summary>
        /// The terminal's Name goes to the base as display text, so data must not be null.
        /// </summary>
        public SelectDalviTorTerminalModel(DalviTorTerminalInfoDto data) : base(data, data.Name)
        {
        }
        public string Code => Origin?.Code;
        public string Name => Origin?.Name;
        public string CustAddr => Origin?.CustAddr;
    }
}
