/*
 * Backs a customer filter panel. It loads business lines from the customer service, builds channel
 * choices from one fixed business line, and builds customer type choices from whichever channel is
 * picked. It also keeps fixed lists for status, next visit, tag and create-method options. Each
 * Select command flips one item and then passes the clicked item to the others in its list through
 * OtherItemClick. SubmitCommand reads the current selections into a CustomerFilterModel for
 * SubmitAction, and ResetCommand clears them. Loading starts in the constructor and finishes
 * asynchronously, so Lines, Channels and Types can still be empty when the view first binds.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary
{
    public class SubsidiaryCustomerListFilterViewModel : ViewModelBase
    {
        private readonly ICustomerService _customerService;

        public SubsidiaryCustomerListFilterViewModel()
        {
            // Resolved before Load runs, because Load calls this service before its first await
            // completes.
            _customerService = GetService<ICustomerService>();
            // Load is async void, so the constructor returns before data arrives, and load
            // failures are tracked inside Load instead of being thrown here.
            Load();
        }

        public List<CustomerStatusFilterItem> CustomerStatusItemsSource { get; } = new List<CustomerStatusFilterItem>
        {
            new CustomerStatusFilterItem("活跃", CustomerLabelState.Active),
            new CustomerStatusFilterItem("流失", CustomerLabelState.Loss),
            new CustomerStatusFilterItem("合作", CustomerLabelState.Cooperation),
            new CustomerStatusFilterItem("未合作", CustomerLabelState.NotCoorperation)
        };

        /// <summary>
        /// The numbers 1, 2 and 3 are passed on unchanged as NextVisitTypes, and GetNextVisitDate
        /// drops the whole next visit filter if any selected value is below 1.
        /// </summary>
        public List<CustomerNextVisitFilterItem> CustomerNextVisitFilterItems { get; } = new List<CustomerNextVisitFilterItem>
        {
            new CustomerNextVisitFilterItem("今天", 1),
            new CustomerNextVisitFilterItem("明天", 2),
            new CustomerNextVisitFilterItem("后天", 3)
        };

        /// <summary>
        /// The second argument is the Status that SubmitCommand compares with when it sets
        /// IsImageStore.
        /// </summary>
        public List<CustomerTagFilterItem> CustomerTagFilterItems { get; } = new List<CustomerTagFilterItem>
        {
            new CustomerTagFilterItem("星河形象店", "image_store")
        };

        public List<CustomerCreateFunctionItem> CustomerCreateFunctionItems { get; } = new List<CustomerCreateFunctionItem>
        {
            new CustomerCreateFunctionItem("快捷创建", CustomerCreateType.FastCreate),
            new CustomerCreateFunctionItem("常规新增", CustomerCreateType.RegularNew)
        };

        /// <summary>
        /// Receives the built filter; if nothing is assigned, submitting builds the model and
        /// discards it.
        /// </summary>
        public Action<CustomerFilterModel> SubmitAction { get; set; }

        public ObservableRangeCollection<CustomerTypeSelectItemViewModel<BusinessLineLookUpDto>> Lines { get; set; } = new ObservableRangeCollection<CustomerTypeSelectItemViewModel<BusinessLineLookUpDto>>();
        public ObservableRangeCollection<CustomerTypeSelectItemViewModel<CustomerChannelTypeLookUpDto>> Channels { get; set; } = new ObservableRangeCollection<CustomerTypeSelectItemViewModel<CustomerChannelTypeLookUpDto>>();
        public ObservableRangeCollection<CustomerTypeSelectItemViewModel<CustomerTypeLookUpDto>> Types { get; set; } = new ObservableRangeCollection<CustomerTypeSelectItemViewModel<CustomerTypeLookUpDto>>();

        /// <summary>
        /// Expression-bodied, so each read of this property creates a new Command over the same
        /// shared state.
        /// </summary>
        public ICommand SubmitCommand => new Command(() =>
        {
            var types = Types.Where(t => t.Selected).Select(t => t.Id).ToList();
            // Lines and Channels are read as single choice: only the first selected item counts,
            // and 0 is sent when none is selected.
            var lineId = Lines.FirstOrDefault(t => t.Selected)?.Id ?? 0;
            var channelId = Channels.FirstOrDefault(t => t.Selected)?.Id ?? 0;
            // The list follows the order of CustomerStatusItemsSource, not the order of clicks.
            var customerStatus = CustomerStatusItemsSource.Where(filterItem => filterItem.IsSelected).Select(item => item.Status)
                .ToList();
            
            // Counts selected status items whose Status equals the enum's zero value.
            var cStatus = CustomerStatusItemsSource.Count(filterItem => filterItem.Status == default(CustomerLabelState) && filterItem.IsSelected);
            // CustomerStatus is null when such an item is selected or when nothing is selected.
            // For example, selecting two items whose statuses are both nonzero sends a two-item
            // list.
            var collection = cStatus > 0 || customerStatus.Count == 0 ? null : customerStatus;
            
            var nextVisits = GetNextVisitDate();
            
            // Deferred query, evaluated only by the Any check below.
            var images = CustomerTagFilterItems.Where(t=>t.IsSelected);
            
            var cretateTypes = CustomerCreateFunctionItems.Where(item => item.IsSelected).Select(item => item.Status).ToList();

            var model = new CustomerFilterModel
            {
                CustomerStatus = collection,
                LineId = lineId,
                ChannelId = channelId,
                Types = types,
                NextVisitTypes = nextVisits,
                CreateTypes = cretateTypes
            };

            // IsImageStore is set only when a selected tag has exactly this Status; otherwise it
            // keeps its default.
            if (images.Any(t=>t.Status == "image_store"))
            {
                model.IsImageStore = true;
            }
            
            SubmitAction?.Invoke(model);
        });
        public ICommand ResetCommand => new Command(() =>
        {
            ResetOptions();
        });

        /// <summary>
        /// The tapped item is flipped before the others are notified, so OtherItemClick sees its
        /// new IsSelected value.
        /// </summary>
        public ICommand SelectStatusCommand => new Command<CustomerStatusFilterItem>(args =>
        {
            args.IsSelected = !args.IsSelected;
            NotifyCustomerStatusClicked(args);
        });
        
        /// <summary>
        /// 查询下次客户的最早时间
        /// </summary>
        public ICommand SelectNextVisitCommand => new Command<CustomerNextVisitFilterItem>(args =>
        {
            args.IsSelected = !args.IsSelected;
            NotifyCustomerNextVisitClicked(args);
        });
        
        public ICommand SelectTagCommand => new Command<CustomerTagFilterItem>(args =>
        {
            args.IsSelected = !args.IsSelected;
            NotifyCustomerTagClicked(args);
        });
        
        /// <summary>
        /// 查询新增的方式
        /// </summary>
        public ICommand SelectCreateFunctionCommand => new Command<CustomerCreateFunctionItem>(arg =>
        {
            arg.IsSelected = !arg.IsSelected;
            NotifyCustomerFunctionClicked(arg);
        });

        /// <summary>
        /// 获取日期查询参数
        /// </summary>
        private List<int> GetNextVisitDate()
        {
            // Deferred query, so each Any and Select below reads IsSelected again.
            var selectedItems = CustomerNextVisitFilterItems.Where(t => t.IsSelected);
            
            // Null means no next visit filter. With the listed values 1 to 3, only an empty
            // selection takes this branch; selecting the items with Status 1 and 3 returns [1, 3].
            if (!selectedItems.Any() || selectedItems.Any(t => t.Status < 1))
            {
                return null;
            }

            return selectedItems.Select(t => t.Status).ToList();
        }

        /// <summary>
        /// Skips the clicked item by reference; how each other item reacts is decided by its
        /// OtherItemClick.
        /// </summary>
        private void NotifyCustomerStatusClicked(CustomerStatusFilterItem selectStatus)
        {
            CustomerStatusItemsSource.ForEach(item => {
                if (item != selectStatus) {
                    item.OtherItemClick(selectStatus);
                }
            });
        }

        private void NotifyCustomerNextVisitClicked(CustomerNextVisitFilterItem item)
        {
            CustomerNextVisitFilterItems.ForEach(t=>{
                if (t != item)
                {
                    t.OtherItemClick(item);
                }
            });
        }

        private void NotifyCustomerTagClicked(CustomerTagFilterItem item)
        {
            CustomerTagFilterItems.ForEach(t=>{
                if (t != item)
                {
                    t.OtherItemClick(item);
                }
            });
        }
        
        private void NotifyCustomerFunctionClicked(CustomerCreateFunctionItem item)
        {
            CustomerCreateFunctionItems.ForEach(t=>{
                if (t != item)
                {
                    t.OtherItemClick(item);
                }
            });
        }
        
        /// <summary>
        /// Lines keep their selection. Types is emptied rather than deselected, so customer types
        /// stay hidden until picking a channel reloads them.
        /// </summary>
        private void ResetOptions()
        {
            Types.Clear();
            Channels.ForEach(item =>
            {
                item.Selected = false;
            });
            CustomerStatusItemsSource.ForEach(item => {
                item.IsSelected = false;
            });
            
            CustomerNextVisitFilterItems.ForEach(item => {
                item.IsSelected = false;
            });
            
            CustomerTagFilterItems.ForEach(item => {
                item.IsSelected = false;
            });

            CustomerCreateFunctionItems.ForEach(item => {
                item.IsSelected = false;
            });
        }

        /// <summary>
        /// Clears all three lists first, so the cascade rebuilds from empty.
        /// </summary>
        private async void Load()
        {
            Lines.Clear();
            Channels.Clear();
            Types.Clear();
            try
            {
                var lines =
                    await _customerService.GetSubsidiaryCustomerBusinessLineTreesAsync();
                var newLines = lines?.Select(dto => new CustomerTypeSelectItemViewModel<BusinessLineLookUpDto>(dto));
                Lines.AddRange(newLines, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
                    
                // Channels come from the Fb business line no matter which line is selected. This
                // must run after Lines is filled, because the line is looked up by Id in Lines.
                LoadCustomerChannelTypesAsync((long)BusinessLineEnum.Fb);
            }
            catch (Exception e)
            {
                e.Track();
            }
        }

        /// <summary>
        /// Runs synchronously. It wraps each channel type of the matching line and subscribes
        /// HandleChannelTypeSelected; a missing line or missing details leave Channels empty.
        /// </summary>
        private void LoadCustomerChannelTypesAsync(long businessLineId)
        {
            Channels.Clear();
            Types.Clear();
            var businessLine = Lines.Where(item => item.Id == businessLineId)?.FirstOrDefault();
            var l = businessLine?.Detail?.ChannelTypeInfos
                ?.Select(dto =>
                {
                    var newBusinessLine =
                        new CustomerTypeSelectItemViewModel<CustomerChannelTypeLookUpDto>(dto);
                    newBusinessLine.OnSelected += HandleChannelTypeSelected;
                    return newBusinessLine;
                })
                .ToList();
            if (l == null)
            {
                l = new List<CustomerTypeSelectItemViewModel<CustomerChannelTypeLookUpDto>>();
            }

            Channels.AddRange(l, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
        }
        
        /// <summary>
        /// Repeats the same pattern one level down: the channel's customer types become Types, each
        /// wired to HandleCustomerTypeSelected.
        /// </summary>
        private void LoadCustomerTypesAsync(long channelTypeId)
        {
            Types.Clear();
            
            var channel = Channels.Where(item => item.Id == channelTypeId)?.FirstOrDefault();
            var l = channel?.Detail?.CustomerTypeInfos
                ?.Select(dto =>
                {
                    var newBusinessLine =
                        new CustomerTypeSelectItemViewModel<CustomerTypeLookUpDto>(dto);
                    newBusinessLine.OnSelected += HandleCustomerTypeSelected;
                    return newBusinessLine;
                })
                .ToList();
            if (l == null)
            {
                l = new List<CustomerTypeSelectItemViewModel<CustomerTypeLookUpDto>>();
            }

            Types.AddRange(l, System.Collections.Specialized.NotifyCollectionChangedAction.Add);
        }

        /// <summary>
        /// Makes Channels single choice. Tapping the selected channel deselects it and empties
        /// Types. Tapping another channel deselects every other selected channel, selects this one
        /// and reloads Types for its Id.
        /// </summary>
        private void HandleChannelTypeSelected(object sender, EventArgs args)
        {
            // The cast target is the non-generic base type, and senders of any other type are
            // ignored.
            var item = sender as CustomerTypeSelectItemViewModel;
            if (item == null)
            {
                return;
            }

            if (item.Selected)
            {
                item.Selected = false;
                Types.Clear();
                return;
            }

            foreach (var questionOptionItemViewModel in Channels)
            {
                if (questionOptionItemViewModel != item && questionOptionItemViewModel.Selected)
                {
                    questionOptionItemViewModel.Selected = !questionOptionItemViewModel.Selected;
                }
            }
            
            item.Selected = true;
            LoadCustomerTypesAsync(item.Id);
        }
        
        private void HandleCustomerTypeSelected(object sender, EventArgs args)
        {
            var item = sender as CustomerTypeSelectItemViewModel;
            if (item == null)
            {
                return;
            }
            // Customer types toggle independently, so several can be selected, and all of them go
            // into the filter's Types list.
            item.Selected = !item.Selected;
        }
    }
}
