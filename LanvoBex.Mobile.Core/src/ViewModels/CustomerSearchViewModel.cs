/*
 * Drives a customer filter panel: it loads channel, customer type, status, next-visit and tag
 * options from a customer service, tracks the user's selections on them, and turns those
 * selections into a CustomerFilterModel passed to SubmitAction. Channels allow one choice, and
 * choosing one loads its customer types, which allow several. Load must be called to fill the
 * status, next-visit and tag lists. The channel list is also refilled after each global data sync
 * while the local service is in use, and IsDalviTor decides which service every call goes to.
 */
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public class CustomerSearchViewModel : ViewModelBase
    {
        /// <summary>
        /// Builds a new service instance on every access, so switching IsDalviTor takes effect at
        /// once. Local service when false, remote CustomerService when true.
        /// </summary>
        private ICustomerService CustomerService
        {
            get
            {
                if (!IsDalviTor)
                    return new LocalCustomerService();
                else
                    return new CustomerService();
            }
        }

        public bool IsDalviTor { get; set; }

        public CustomerSearchViewModel()
        {
            // Refreshes channels after each global data sync, but only while the local service is
            // selected; in remote mode the event is ignored. The handler is an async lambda, so
            // its loading finishes after the event has returned.
            Helpers.GlobalDataSyncHelper.Instance.Completed += async (sender, args) =>
            {
                if (IsDalviTor) return;
                await LoadCustomerChannelTypesAsync((long)BusinessLineEnum.Fb);
            };
        }
        
        public Action<CustomerFilterModel> SubmitAction { get; set; }

        /// <summary>
        /// Channels is single-select and Types is multi-select; the load methods rebuild both and
        /// attach the selection handlers to each new item.
        /// </summary>
        public ObservableCollection<CustomerTypeSelectItemViewModel> Channels { get; set; } = new ObservableCollection<CustomerTypeSelectItemViewModel>();
        public ObservableCollection<CustomerTypeSelectItemViewModel> Types { get; set; } = new ObservableCollection<CustomerTypeSelectItemViewModel>();

        /// <summary>
        /// Three states: null means no shop filter, true means only shops and false means only
        /// non-shops.
        /// </summary>
        private bool? _isShop;
        public bool? IsShop
        {
            get => _isShop;
            set => SetProperty(ref _isShop, value);
        }

        private List<CustomerStatusFilterItem> _customerStatusItemsSource = new List<CustomerStatusFilterItem>();
        public List<CustomerStatusFilterItem> CustomerStatusItemsSource
        {
            get => _customerStatusItemsSource;
            set => SetProperty(ref _customerStatusItemsSource, value);
        }

        private List<CustomerNextVisitFilterItem> _customerNextVisitFilterItems = new List<CustomerNextVisitFilterItem>();
        public List<CustomerNextVisitFilterItem> CustomerNextVisitFilterItems
        {
            get => _customerNextVisitFilterItems;
            set => SetProperty(ref _customerNextVisitFilterItems, value);
        }

        private List<CustomerTagFilterItem> _customerTagFilterItems = new List<CustomerTagFilterItem>();
        public List<CustomerTagFilterItem> CustomerTagFilterItems
        {
            get => _customerTagFilterItems;
            set => SetProperty(ref _customerTagFilterItems, value);
        }

        /// <summary>
        /// Collects the current selections into a filter. Channel falls back to 0 when none is
        /// selected, and the customer type list may be empty.
        /// </summary>
        public ICommand SubmitCommand => new Command(() =>
        {
            var types = Types.Where(t => t.Selected).Select(t => t.Id).ToList();
            var channel = Channels.FirstOrDefault(t => t.Selected)?.Id ?? 0L;
            //默认选中了“未完成”选项
            var status = CustomerStatusItemsSource.Where(filterItem => filterItem.IsSelected)
                .Select(item => item.Status)
                .ToList();
            // Status is sent as null when the Incomplete item is among the selections or nothing
            // is selected, and as the selected list otherwise. For example, Incomplete plus one
            // other status gives null, while a single non-Incomplete status gives a one-element
            // list.
            var statusIsNull = CustomerStatusItemsSource.Count(filterItem =>
                                   filterItem.Status == CustomerLabelState.Incomplete && filterItem.IsSelected) > 0
                               || status.Count == 0
                ? null
                : status;

            var nextVisitTypes = GetNextVisitDate();
            // Tags become boolean flags rather than a list: only the "image_store" and
            // "IsLocation" statuses are read, and other selected tags do not change the model. A
            // flag stays unset when its tag is not selected.
            var tags = CustomerTagFilterItems.Where(t => t.IsSelected);
            var customerDistributorFilterModel = new CustomerFilterModel
            {
                CustomerStatus = statusIsNull,
                LineId = (long)BusinessLineEnum.Fb,
                ChannelId = channel,
                Types = types,
                NextVisitTypes = nextVisitTypes,
                IsShop = IsShop
            };
            if (tags.Any(t => t.Status == "image_store"))
            {
                customerDistributorFilterModel.IsImageStore = true;
            }

            if (tags.Any(t => t.Status == "IsLocation"))
            {
                customerDistributorFilterModel.IsLocation = true;
            }

            SubmitAction?.Invoke(customerDistributorFilterModel);
        });

        public ICommand ResetCommand => new Command(() =>
        {
            ResetOptions();
        });

        /// <summary>
        /// The tapped item's flag is flipped first, and then every other status item gets
        /// OtherItemClick with the tapped item, so each can react to it.
        /// </summary>
        public ICommand SelectStatusCommand => new Command<CustomerStatusFilterItem>((args) =>
        {
            args.IsSelected = !args.IsSelected;
            NotifyCustomerStatusClicked(args);
        });

        public ICommand SelectNextVisitCommand => new Command<CustomerNextVisitFilterItem>((args) =>
        {
            args.IsSelected = !args.IsSelected;
            NotifyCustomerNextVisitClicked(args);
        });

        public ICommand SelectTagCommand => new Command<CustomerTagFilterItem>((args) =>
        {
            args.IsSelected = !args.IsSelected;
            NotifyCustomerTagClicked(args);
        });

        /// <summary>
        /// Pressing the same button twice clears the filter: null or false becomes true, and true
        /// becomes null. NotShopCommand mirrors this for false.
        /// </summary>
        public ICommand IsShopCommand => new Command(() =>
        {
            IsShop = IsShop == true ? (bool?)null : true;
        });

        public ICommand NotShopCommand => new Command(() =>
        {
            IsShop = IsShop == false ? (bool?)null : false;
        });
        
        /// <summary>
        /// 获取下次拜访筛选参数
        /// </summary>
        /// <returns></returns>
        private List<int> GetNextVisitDate()
        {
            // Returns null, meaning no next-visit filter, when nothing is selected or any selected
            // item has a Status below 1; otherwise it returns the selected Status values. For
            // example, selecting 2 and 3 gives [2, 3], while selecting 0 and 3 gives null.
            var selects = CustomerNextVisitFilterItems.Where(t => t.IsSelected);
            if (!selects.Any() || selects.Any(t => t.Status < 1)) return null;
            return selects.Select(t => t.Status).ToList();
        }
        #region Private Methods
        /// <summary>
        /// Comparison is by reference, so only the exact tapped instance is skipped.
        /// </summary>
        private void NotifyCustomerStatusClicked(CustomerStatusFilterItem selectStatus)
        {
            CustomerStatusItemsSource.ForEach(item =>
            {
                if (item != selectStatus)
                {
                    item.OtherItemClick(selectStatus);
                }
            });
        }

        private void NotifyCustomerNextVisitClicked(CustomerNextVisitFilterItem item)
        {
            CustomerNextVisitFilterItems.ForEach(t =>
            {
                if (t != item)
                {
                    t.OtherItemClick(item);
                }
            });
        }

        private void NotifyCustomerTagClicked(CustomerTagFilterItem item)
        {
            CustomerTagFilterItems.ForEach(t =>
            {
                if (t != item)
                {
                    t.OtherItemClick(item);
                }
            });
        }

        /// <summary>
        /// Channels and filter items are deselected in place, but Types is emptied, because
        /// customer types are loaded per channel and no channel stays selected after a reset.
        /// </summary>
        private void ResetOptions()
        {
            IsShop = null;
            Types.Clear(); //有选中类型的话,先清空
            Channels.ForEach(item => { item.Selected = false; });
            CustomerStatusItemsSource.ForEach(item => { item.IsSelected = false; });
            CustomerNextVisitFilterItems.ForEach(item => { item.IsSelected = false; });
            CustomerTagFilterItems.ForEach(item => { item.IsSelected = false; });
        }
        #endregion

        #region 需要调用加载
        /// <summary>
        /// async void, so callers cannot await it. Passing false skips the channel reload and
        /// refreshes only the status, next-visit and tag lists. The channel load tracks its own
        /// failures, but a failure in any of the three calls below is tracked and stops the lists
        /// after it from being rebuilt.
        /// </summary>
        public async void Load(bool all = true)
        {
            if (all)
            {
                await LoadCustomerChannelTypesAsync((long)BusinessLineEnum.Fb);
            }
            try
            {
                // Each access to CustomerService builds a new instance, so every call here uses
                // the service that matches the current IsDalviTor.
                var statusItems = await this.CustomerService.GetCustomerStatus((long)BusinessLineEnum.Fb, true);
                CustomerStatusItemsSource = statusItems.Select(item =>
                {
                    var filterItem = new CustomerStatusFilterItem(item.Key, item.Value);
                    // Keeps a user's earlier selection across reloads by matching the new item's
                    // Value against selected old items. Empty on first load, so everything starts
                    // unselected.
                    filterItem.IsSelected=CustomerStatusItemsSource?.Any(source =>
                                              source.IsSelected && source.Status == item.Value) == true;
                    return filterItem;
                }).ToList();
                
                var nextVisitItems = await this.CustomerService.GetCustomerNextVisitFilters((long)BusinessLineEnum.Fb, true);
                CustomerNextVisitFilterItems = nextVisitItems.Select(item =>
                {
                    var filterItem = new CustomerNextVisitFilterItem(item.Key, item.Value);
                    // Carries earlier selections over by Value in the same way as the status list
                    // above.
                    filterItem.IsSelected = CustomerNextVisitFilterItems?.Any(source =>
                                                source.IsSelected && source.Status == item.Value) == true;
                    return filterItem;
                }).ToList();
                
                var tagFilters=await CustomerService.GetCustomerTagFilters((long)BusinessLineEnum.Fb, true);
                CustomerTagFilterItems = tagFilters.Select(item =>
                {
                    var filterItem = new CustomerTagFilterItem(item.Key, item.Value);
                    filterItem.IsSelected = CustomerTagFilterItems?.Any(source =>
                                                           source.IsSelected && source.Status == item.Value) == true;
                    return filterItem;
                }).ToList();
            }
            catch (Exception e)
            {
                e.Track();
            }
        }

        /// <summary>
        /// 加载客户渠道和业态列表数据
        /// </summary>
        /// <param name="businessLineId"></param>
        /// <returns></returns>
        private async Task LoadCustomerChannelTypesAsync(long businessLineId)
        {
            // Handlers are detached before clearing so that removed item view models no longer
            // call back into this view model. Types is cleared too, because its items belong to
            // the channel list being replaced.
            foreach (var item in Channels)
            {
                item.OnSelected -= HandleChannelTypeSelected;
            }

            foreach (var item in Types)
            {
                item.OnSelected -= HandleCustomerTypeSelected;
            }

            Channels.Clear();
            Types.Clear();
            var query = new CustomerChannelTypeQueryCondition()
            {
                BussLineId = businessLineId
            };
            try
            {
                // If the service call throws, both lists stay empty and the error is only tracked.
                var channels = await this.CustomerService.GetCustomerChannelTypesAsync(query);
                foreach (var item in channels)
                {
                    var vm = new CustomerTypeSelectItemViewModel(item);
                    vm.OnSelected += HandleChannelTypeSelected;
                    Channels.Add(vm);
                }
            }
            catch (Exception e)
            {
                e.Track();
            }
        }

        /// <summary>
        /// 加载客户类型/业态
        /// </summary>
        /// <param name="channelTypeId">客户渠道</param>
        /// <returns></returns>
        private async Task LoadCustomerTypesAsync(long channelTypeId)
        {
            foreach (var item in Types)
            {
                item.OnSelected -= HandleCustomerTypeSelected;
            }

            Types.Clear();
            // Asks for counts with the types; the business line is Fb, as in every other query
            // made here.
            var query = new CustomerTypeQueryCondition
            {
                CustChannelTypeId = channelTypeId,
                ShowCount = true,
                BussLineId = (long)BusinessLineEnum.Fb
            };
            try
            {
                var types = await this.CustomerService.GetCustomerTypesAsync(query);
                foreach (var item in types)
                {
                    var vm = new CustomerTypeSelectItemViewModel(item);
                    vm.OnSelected += HandleCustomerTypeSelected;
                    Types.Add(vm);
                }
            }
            catch (Exception e)
            {
                e.Track();
            }
        }

        /// <summary>
        /// Works as a radio group that can be emptied. Tapping the selected channel deselects it
        /// and drops its types. Tapping any other channel deselects the selected one, selects this
        /// one and loads its customer types.
        /// </summary>
        private async void HandleChannelTypeSelected(object sender, EventArgs args)
        {
            if (!(sender is CustomerTypeSelectItemViewModel itemViewModel))
                return;
            if (itemViewModel.Selected)
            {
                itemViewModel.Selected = false;
                Types.Clear();
            }
            else
            {
                foreach (var item in Channels)
                {
                    if (item != itemViewModel && item.Selected)
                    {
                        item.Selected = !item.Selected;
                    }
                }

                itemViewModel.Selected = true;
                await this.LoadCustomerTypesAsync(itemViewModel.Id);
            }
        }

        private void HandleCustomerTypeSelected(object sender, EventArgs args)
        {
            if (!(sender is CustomerTypeSelectItemViewModel itemViewModel))
                return;
            // Customer types toggle independently, so several can be selected at once.
            itemViewModel.Selected = !itemViewModel.Selected;
        }

        #endregion
    }
}
