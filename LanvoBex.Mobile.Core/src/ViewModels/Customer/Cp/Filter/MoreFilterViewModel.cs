/*
 * Holds a "more filters" panel for customers: organisation and region, a channel chosen from a
 * tree loaded from the customer service, customer types under that channel, a belong-system and
 * several three-state flags. Construction starts loading the children of RootItemViewModel, which
 * BusinessLineItemViewModel fetches as channel types; each ChannelItemViewModel in turn fetches
 * its customer types. Choosing a channel clears the state that depends on it. QueryCommand copies
 * the current state into a FilterParam, adds the ids of the selected children of the chosen
 * channel and passes it to QueryCallback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Data.Request.Customer;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Customer.Cp.Filter
{
    public class MoreFilterViewModel : ViewModelBase
    {
        private string _orgName;
        
        private string _fullRegionName;
        
        private string _belongSystemName;
        
        private bool? _isGolden;
        
        private bool? _hasLocation;
        
        private bool? _isPhoto;

        private bool? _isShop;

        private FilterItemViewModel? _businessLineItem;

        private FilterItemViewModel? _channelItem;
        
        private FilterItemViewModel? _typeItem;

        public BusinessLineItemViewModel RootItemViewModel { get; } = new()
        {
            // 特渠：显示的业态都是小店类型
            Id = (long)BusinessLineEnum.Cp,
        };

        public MoreFilterViewModel()
        {
            // InitAsync is not awaited, so the constructor returns before the channel list arrives
            // and the panel can show without it.
            InitAsync();
        }

        public long? OrgId { get; set; }
        
        public string? OrgName
        {
            get => _orgName;
            set => SetProperty(ref _orgName, value);
        }
        
        public string? FullRegionId { get; set; }
        
        public bool? IsShop
        {
            get => _isShop;
            set => SetProperty(ref _isShop, value);
        }

        public string? FullRegionName
        {
            get => _fullRegionName;
            set => SetProperty(ref _fullRegionName, value);
        }

        public Action<FilterParam> QueryCallback { get; set; }

        /// <summary>
        /// With no channel chosen the Id falls back to 0, so the cast yields the enum value 0.
        /// </summary>
        public CpChannelType CurrentChannelType => (CpChannelType) (ChannelItem?.Id ?? 0);
        
        public FilterItemViewModel? ChannelItem
        {
            get => _channelItem;
            set
            {
                // Marks the new item before unmarking the old one. If both were the same object it
                // would end up unselected, which is why ChannelClickCommand ignores a tap on the
                // current channel.
                if (value != null)
                {
                    value.IsSelected = true;
                }

                if (_channelItem != null)
                {
                    _channelItem.IsSelected = false;
                }

                SetProperty(ref _channelItem, value);
                // CurrentChannelType is derived from ChannelItem, so its change has to be raised
                // by hand for bindings to refresh.
                RaisePropertyChanged(nameof(CurrentChannelType));
            
                // A belong-system is kept only for the two mall channel types; any other channel
                // drops it.
                if (CurrentChannelType != CpChannelType.中大卖场 && CurrentChannelType != CpChannelType.K卖场)
                {
                    BelongSystemName = null;
                    BelongSystemId = null;
                }

                // Type and golden choices depend on the channel, so switching channels clears
                // them.
                TypeItem = null;
                IsGolden = null;
                value?.ResetSelectState();
            }
        }
        
        public FilterItemViewModel? TypeItem
        {
            get => _typeItem;
            set
            {
                SetProperty(ref _typeItem, value);
                value?.ResetSelectState();
            }
        }
        
        public long? BelongSystemId { get; set; }
        
        public string? BelongSystemName
        {
            get => _belongSystemName;
            set => SetProperty(ref _belongSystemName, value);
        }
        
        public bool? IsGolden
        {
            get => _isGolden;
            set => SetProperty(ref _isGolden, value);
        }
        
        public bool? HasLocation
        {
            get => _hasLocation;
            set => SetProperty(ref _hasLocation, value);
        }
        
        public bool? IsPhoto
        {
            get => _isPhoto;
            set => SetProperty(ref _isPhoto, value);
        }

        public ICommand ChannelClickCommand =>
            new Command<FilterItemViewModel>(item =>
            {
                if (item == ChannelItem)
                {
                    return;
                }
                
                ChannelItem = item;
            });
        
        public ICommand TypeClickCommand =>
            new Command<FilterItemViewModel>(item =>
            {
                // Only toggles the flag of the item; QueryCommand later reads these flags from the
                // Children of the chosen channel.
                item.IsSelected = !item.IsSelected;
            });

        public ICommand GoldenCommand => new Command(() =>
        {
            // Three-state toggle: tapping golden when it is already true clears it to null,
            // otherwise it sets true. NoGoldenCommand, the location pair and the shop pair work
            // the same way with their own value.
            IsGolden = IsGolden == true ? null : true;
        });
        
        public ICommand NoGoldenCommand => new Command(() =>
        {
            IsGolden = IsGolden == false ? null : false;
        });

        public ICommand LocationCommand => new Command(() =>
        {
            HasLocation = HasLocation == true ? null : true;
        });
        
        public ICommand NoLocationCommand => new Command(() =>
        {
            HasLocation = HasLocation == false ? null : false;
        });

        public ICommand HasPhotoSwitchCommand => new Command((args) =>
        {
            // The command parameter must be a string that bool.Parse accepts, such as "True" or
            // "false". Any other string throws FormatException, and a missing or non-string
            // parameter throws ArgumentNullException.
            IsPhoto = bool.Parse(args as string);
        });

        public ICommand ResetCommand => new Command(() =>
        {
            ResetQuery();
        });

        public ICommand IsShopCommand => new Command(() =>
        {
            IsShop =
                IsShop == true
                    ? null
                    : true;
        });

        public ICommand NotShopCommand => new Command(() =>
        {
            IsShop =
                IsShop == false
                    ? null
                    : false;
        });

        public ICommand QueryCommand =>
            new Command(() =>
            {
                var param = new FilterParam
                {
                    OrgId = OrgId,
                    FullRegionId = FullRegionId,
                    ChannelId = ChannelItem?.Id,
                    BelongSystemId = BelongSystemId,
                    IsGloden = IsGolden,
                    HasLocation = HasLocation,
                    IsPhoto = IsPhoto,
                    IsShop = IsShop,
                };
                // Customer type ids come only from the children of the currently chosen channel,
                // so selections under any other channel are not sent.
                if (ChannelItem != null)
                {
                    foreach (var item in ChannelItem?.Children)
                    {
                        if (item.IsSelected)
                        {
                            param.CustTypeIds.Add(item.Id);
                        }
                    }
                }
                QueryCallback?.Invoke(param);
            });

        private void ResetQuery()
        {
            OrgId = null;
            OrgName = null;
            FullRegionId = null;
            FullRegionName = null;
            // Setting ChannelItem to null already clears TypeItem and IsGolden through its setter;
            // the later assignments repeat that and clear the rest.
            ChannelItem = null;
            TypeItem = null;
            BelongSystemId = null;
            BelongSystemName = null;
            IsGolden = null;
            HasLocation = null;
            IsPhoto = null;
            IsShop = null;
        }

        private async void InitAsync()
        {
            await RootItemViewModel.LoadChildrenAsync();
        }
    }

    /// <summary>
    /// Root of the channel tree: its Id is the business line, and its children are the channel
    /// types under that line.
    /// </summary>
    public class BusinessLineItemViewModel : FilterItemViewModel
    {
        private ICustomerService _customerService;
        
        public BusinessLineItemViewModel()
            : base()
        {
            _customerService = this.GetService<ICustomerService>();
        }

        public override Task<List<FilterItemViewModel>?> LoadChildrenFromRemoteAsync(CancellationToken cancellationToken = default)
        {
            var task = _customerService.GetCustomerChannelTypesAsync(new CustomerChannelTypeQueryCondition
            {
                BussLineId = this.Id,
            }, 999, 1, string.Empty);
            
            // There is no OnlyOnRanToCompletion here, so if the query faults, task.Result rethrows
            // inside the continuation and the returned task faults with it. A null result gives
            // null children rather than an empty list.
            return task.ContinueWith(task =>
            {
                var results = task.Result;

                if (results == null)
                {
                    return null;
                }

                var viewModels = results?.Select((item) => new ChannelItemViewModel
                {
                    Id = item.Id,
                    Name = item.Name,
                });

                if (viewModels == null)
                {
                    return default;
                }
                var items = viewModels.Cast<FilterItemViewModel>();

                if (items == null)
                {
                    return default;
                }

                return items.ToList();
            }, cancellationToken);
        }
    }

    /// <summary>
    /// Middle level of the tree: one channel type, whose children are the customer types under it,
    /// built as plain FilterItemViewModel leaves.
    /// </summary>
    public class ChannelItemViewModel : FilterItemViewModel
    {
        private ICustomerService _customerService;
        
        public ChannelItemViewModel()
            : base()
        {
            _customerService = this.GetService<ICustomerService>();
        }

        public override async Task<List<FilterItemViewModel>?> LoadChildrenFromRemoteAsync(CancellationToken cancellationToken = default)
        {
            var task = _customerService.GetCustomerTypesAsync(new CustomerTypeQueryCondition
            {
                CustChannelTypeId = Id,
                BussLineId = (long)BusinessLineEnum.Cp, // 查询业态列表字段BussLineId固定传100000041
            }, 999,1, string.Empty);

            // With OnlyOnRanToCompletion the continuation runs only after a successful query. If
            // the query faults or is cancelled, the continuation is cancelled instead, so this
            // await throws TaskCanceledException rather than the query's own error.
            return await task.ContinueWith(task =>
            {
                var results = task.Result;

                if (results == null)
                {
                    return null;
                }

                var viewModels = results?.Select((item) => new FilterItemViewModel
                {
                    Id = item.Id,
                    Name = item.Name,
                }).ToList();
                
                return viewModels;

            }, cancellationToken, TaskContinuationOptions.OnlyOnRanToCompletion, TaskScheduler.Default);
        }
    }
}
