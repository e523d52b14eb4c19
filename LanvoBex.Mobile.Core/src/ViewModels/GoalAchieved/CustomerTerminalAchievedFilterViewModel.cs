/*
 * Builds and drives a three-level filter tree of business lines, their channels and their customer
 * types, plus an optional month. FetchFilterItemsAsync loads the business-line tree from the
 * customer service and wraps each node in a CustomerTypeSelectItemViewModel. It also marks the
 * customer types listed in an earlier FilterQueryParam as selected. Pressing a business line or
 * channel only changes which children are shown in the next column, while selection flags travel
 * up and down the tree through the item setters. Commit walks the tree and passes the selected
 * customer-type ids and the month to QueryCallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.GoalAchieved
{
    public class CustomerTerminalAchievedFilterViewModel : ViewModelBase
    {
        private ICustomerService _customerService;
        private long _selectBusinessLineItem;
        private long _selectChannelTypeItem;
        private long _selectCustomerTypeItem;

        private DateTime? _selectDate;
        private string _selectDateStr;

        /// <summary>
        /// Top level of the tree. ChannelTypeItems and CustomerTypeItems hold the children of the
        /// currently pressed business line and channel, and each press rebuilds them.
        /// </summary>
        public ObservableRangeCollection<CustomerTypeSelectItemViewModel> BusinessLineItems { get; } = new();

        public ObservableRangeCollection<CustomerTypeSelectItemViewModel> ChannelTypeItems { get; } = new();

        public ObservableRangeCollection<CustomerTypeSelectItemViewModel> CustomerTypeItems { get; } = new();

        public CustomerTerminalAchievedFilterViewModel()
        {
            _customerService = GetService<ICustomerService>();
        }

        public long SelectBusinessLineItem
        {
            get => _selectBusinessLineItem;
            set => SetProperty(ref _selectBusinessLineItem, value);
        }

        public long SelectChannelTypeItem
        {
            get => _selectChannelTypeItem;
            set => SetProperty(ref _selectChannelTypeItem, value);
        }
        
        public DateTime? SelectDate
        {
            get => _selectDate;
            set
            {
                SetProperty(ref _selectDate, value);
                if (value.HasValue)
                {
                    SelectDateStr = value?.ToString("yyyy/MM");
                }
                else
                {
                    SelectDateStr = "";
                }
            }
        }

        public string SelectDateStr
        {
            get => _selectDateStr;
            set => SetProperty(ref _selectDateStr, value);
        }

        public Action<FilterQueryParam> QueryCallback { get; set; }

        public ICommand PressBusniessLineCommand => new Command<CustomerTypeSelectItemViewModel>(
            (CustomerTypeSelectItemViewModel businessLineItem) =>
            {
                if (SelectBusinessLineItem == businessLineItem.Id)
                {
                    return;
                }
                SelectBusinessLineItem = businessLineItem.Id;
                businessLineItem.Pressed = true;

                // The channel column is replaced with the new line's channels, and the
                // customer-type column is emptied. The channel id is reset to 0, so pressing any
                // channel with a nonzero id loads its customer types.
                ChannelTypeItems.Clear();
                ChannelTypeItems.AddRange(businessLineItem.Children);

                CustomerTypeItems.Clear();
                SelectChannelTypeItem = 0;
            });

        public ICommand PressChannelTypeCommand => new Command<CustomerTypeSelectItemViewModel>(
            (CustomerTypeSelectItemViewModel channelType) =>
            {
                if (SelectChannelTypeItem == channelType.Id)
                {
                    return;
                }

                SelectChannelTypeItem = channelType.Id;
                channelType.Pressed = true;

                CustomerTypeItems.Clear();
                CustomerTypeItems.AddRange(channelType.Children);
            });

        /// <summary>
        /// Toggling goes through the Selected setter, so selecting one customer type also marks its
        /// channel and business line as selected.
        /// </summary>
        public ICommand PressCustomerTypeCommand => new Command<CustomerTypeSelectItemViewModel>((CustomerTypeSelectItemViewModel customerType) =>
        {
            customerType.Selected = !customerType.Selected;
        });

        public ICommand ResetQueryCommand => new Command(() =>
        {
            // Clearing a business line cascades down through the Selected setter, which clears
            // every channel and customer type below it.
            foreach (var item in BusinessLineItems)
            {
                item.Selected = false;
            }
            SelectDate = null;
        });

        public ICommand CommitQueryCommand => new Command(() =>
        {
            FilterQueryParam param = new FilterQueryParam();
            List<long> allCustomerTypes = new List<long>();
            // Only selected business lines and channels are walked. This works because selecting a
            // customer type always marks its ancestors as selected.
            foreach (var businessLine in BusinessLineItems)
            {
                if (businessLine.Selected)
                {
                    businessLine.Children?.ForEach(channel =>
                    {
                        if (channel.Selected)
                        {
                            allCustomerTypes.AddRange(channel.Children?.Where(item => item.Selected)?.Select(item => item.Id));
                        }
                    });
                }
            }

            param.CustomerTypeIds = allCustomerTypes;
            param.SelectDate = SelectDate;
            QueryCallback?.Invoke(param);
        });

        /// <summary>
        /// The month is set first, and then the tree is loaded with the earlier selection restored
        /// from the same parameter. A null parameter gives no month and no selected types.
        /// </summary>
        public async void InitAsync(FilterQueryParam queryParam)
        {
            SelectDate = queryParam?.SelectDate;

            await FetchFilterItemsAsync(queryParam);
        }

        public async Task FetchFilterItemsAsync(FilterQueryParam queryParam)
        {
            var businessLineitems = await _customerService.GetAllBusinessLinesAsync().IgnoreExceptionAsync(true).ContinueWith(task =>
            {
                List<CustomerTypeSelectItemViewModel> items = new List<CustomerTypeSelectItemViewModel>();
                // The nameless root owns the business-line list, so pressing a business line can
                // clear its siblings through Parent.Children.
                CustomerTypeSelectItemViewModel root = new CustomerTypeSelectItemViewModel(null, null)
                {
                    Children = items
                };

                var result = task.Result?.Select(businessLine =>
                {
                    var businessLineVM = new CustomerTypeSelectItemViewModel(root, businessLine);
                    businessLineVM.Children?.ForEach(channel =>
                    {
                        channel.Children?.ForEach(customerType =>
                        {
                            // Selecting a stored customer type also marks its channel and business
                            // line through the setter, which restores the earlier filter at every
                            // level.
                            customerType.Selected = queryParam?.CustomerTypeIds != null && queryParam.CustomerTypeIds.Contains(customerType.Id);
                        });
                    });
                    return businessLineVM;
                });

                // Select is lazy, so the node view models are created only when AddRange
                // enumerates them. A null service result leaves the list empty.
                if (result != null)
                {
                    items.AddRange(result);
                }
                return items;
            });

            BusinessLineItems.AddRange(businessLineitems);
        }
    }

    /// <summary>
    /// Carries the chosen customer-type ids and the optional month out of commit and back into
    /// InitAsync.
    /// </summary>
    public class FilterQueryParam
    {
        public List<long> CustomerTypeIds { get; set; }

        public DateTime? SelectDate { get; set; }
    }

    /// <summary>
    /// A filter-tree node with two separate flags. Pressed marks the sibling whose children are
    /// shown, and Selected marks what goes into the query.
    /// </summary>
    public class CustomerTypeSelectItemViewModel : NotificationObject
    {
        private bool _selected;
        private bool _pressed;

        /// <summary>
        /// Children are built recursively with this node as their parent. A null node leaves Id 0,
        /// Name null and Children null, as used for the root.
        /// </summary>
        internal CustomerTypeSelectItemViewModel(CustomerTypeSelectItemViewModel parent, ICustomerNode customerNode)
        {
            Parent = parent;
            if (customerNode != null)
            {
                Id = customerNode.Id;
                Name = customerNode.Name;
                Children = customerNode.Children?.Select(child => new CustomerTypeSelectItemViewModel(this, child))
                                                  .ToList();
            }
        }

        public long Id { get; set; }

        public string Name { get; set; }

        public CustomerTypeSelectItemViewModel Parent { get; }

        public List<CustomerTypeSelectItemViewModel> Children { get; set; }

        public bool Pressed
        {
            get => _pressed;
            set
            {
                SetProperty(ref _pressed, value);
                if (value)
                {
                    // Setting this to true clears Pressed on every other sibling under the same
                    // parent. Setting it to false touches no sibling.
                    Parent?.Children?.ForEach(item =>
                    {
                        if (!ReferenceEquals(item, this) && item.Pressed)
                        {
                            item.Pressed = false;
                        }
                    });
                }
            }
        }

        public bool Selected
        {
            get => _selected;
            set
            {
                SetProperty(ref _selected, value);

                // Selecting propagates upward until it reaches an already selected ancestor.
                // Deselecting clears the parent only when no sibling is still selected. For
                // example, clearing a channel's last selected customer type clears that channel,
                // and then its line if that was the line's last selected channel.
                if (Parent is not null)
                {
                    if (value && !Parent.Selected)
                    {
                        Parent.Selected = true;
                    }
                    else if (!value && Parent.Children?.Count(item => item.Selected) == 0)
                    {
                        Parent.Selected = false;
                    }
                }

                // Deselecting also clears every selected descendant. Each child update then checks
                // this node as its parent, and this node is already false.
                if (Children is not null && !value)
                {
                    Children.ForEach(item =>
                    {
                        if (item.Selected)
                        {
                            item.Selected = false;
                        }
                    });
                }
            }
        }
    }
}
