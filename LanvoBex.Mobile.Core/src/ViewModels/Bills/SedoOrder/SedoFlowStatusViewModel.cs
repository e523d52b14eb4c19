/*
 * Builds the order-tracking timeline for one order: a header per returned order with its status
 * nodes, products and sign-off photos. InitializeAsync runs LoadAsync under Proxy.GuardAsync,
 * which shows a toast on failure and clears IsBusy at the end. LoadAsync groups raw routing nodes
 * by status code, keeps only codes found in _statusCodes, orders them newest first and marks the
 * current and last node. After the headers are added it starts a fire-and-forget fetch of
 * signature image URLs, which are then copied into every header. OrderId and DeliveryType must be
 * set before InitializeAsync, because the load reads them.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Sedo;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using System.Windows.Input;
using LanvoBex.Mobile.Core.Views.Bills.SedoOrder;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using LanvoBex.Mobile.Service.Apis;
using LanvoBex.Mobile.Service.Core;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder
{
    public class SedoFlowStatusViewModel : ViewModelBase
    {
        /// <summary>
        /// The service is created directly rather than resolved, so it cannot be swapped through
        /// DependencyService.
        /// </summary>
        readonly ISedoOrderService _service = new SedoOrderService();

        public ObservableRangeCollection<SedoFlowStatusItemModel> Items { get; } = new ObservableRangeCollection<SedoFlowStatusItemModel>();

        /// <summary>
        /// Order whose flow status and sign images are fetched.
        /// </summary>
        internal long OrderId { get; set; }

        internal string? Address { get; set; }

        internal string? Contact { get; set; }

        internal string? Phone { get; set; }

        /// <summary>
        /// Copied into each header's DeliveryTypeName.
        /// </summary>
        internal string? DeliveryType { get; set; }

        public override Task InitializeAsync(Action? completedAction = null)
        {
            IsBusy = true;
            // On failure the exception is turned into a toast message; the final callback runs
            // completedAction before IsBusy is cleared.
            return Proxy.GuardAsync(LoadAsync, async exception =>
            {
                DialogService.Toast(GetMessageForHttpException(exception));
                await Task.CompletedTask;
            }, async () =>
            {
                completedAction?.Invoke();
                await Task.CompletedTask;
                IsBusy = false;
            });
        }

        /// <summary>
        /// Async void and called without awaiting, so InitializeAsync can finish before the photos
        /// arrive, and any error here is swallowed instead of reaching GuardAsync.
        /// </summary>
        async void GetTobSiginImages()
        {
            try
            {
                var urls = await _service.GetOmsTobSignimagesAsync(OrderId);
                if (urls?.Count > 0)
                {
                    PhotoUrls.AddRange(urls);
                }

                // Every header gets the same full URL list; this runs after LoadAsync has added
                // all headers, so each one is covered.
                foreach (var item in Items)
                {
                    item.PhotoUrls.AddRange(PhotoUrls, NotifyCollectionChangedAction.Add);
                }

            }
            catch (Exception)
            {

            }
        }

        async Task LoadAsync()
        {
            var models = await _service.GetOmsFlowStatusAsync(OrderId);
            // With no orders, no headers are added and the photo fetch is skipped.
            if (models.Count <= 0)
            {
                return;
            }

            foreach (var result in models)
            {
                // Codes are upper-cased so that, for example, "w30" matches "W30" in _statusCodes.
                result.Nodes.ForEach(t => t.NodeStatus = t.NodeStatus.ToUpperInvariant());
                var header = new SedoFlowStatusItemModel
                {
                    BillNo = result.OrderNo,
                    DeliveryTypeName = DeliveryType
                };

                // Groups repeated reports of the same status: Time is the earliest report and Data
                // the latest. Groups are then ordered newest first, and ties go to the smaller
                // index, which is the later stage in _statusCodes. Example: W20 at 09:00 and 09:30
                // plus W30 at 10:00 yields W30 (10:00) and then W20 (09:00, with the 09:30 data).
                var nodes = result.Nodes
                    .OrderByDescending(item => item.Time)
                    .GroupBy(item => item.NodeStatus)
                    .Select(g => new
                    {
                        Code = g.Key,
                        Index = _statusCodes.IndexOf(g.Key),
                        Time = g.Min(t => t.Time),
                        Data = g.OrderByDescending(t => t.Time).FirstOrDefault()
                    })
                    .OrderByDescending(t => t.Time)
                    .ThenBy(t => t.Index)
                    .ToList();

                var list = new List<SedoFlowStatusNodeModel>();

                // Products come from the first node in timeline order whose data has a non-null
                // product list; ??= stops at that list even if it is empty.
                List<OmsRoutingProductDto>? currentProducts = null;
                foreach (var node in nodes)
                {
                    // Codes absent from _statusCodes are skipped; their IndexOf value of -1 only
                    // affected ordering.
                    if (_statusCodes.Contains(node.Code))
                    {
                        var m = new SedoFlowStatusNodeModel(node.Code, node.Time, node.Data);
                        list.Add(m);

                        currentProducts ??= node.Data?.Products;
                    }
                }

                if (list is { Count: > 0 })
                {
                    // The newest node is flagged as current and the oldest as last. This is set
                    // before the nodes are added because IsLast does not raise change
                    // notification.
                    list[0].Processing = true;
                    list[list.Count - 1].IsLast = true;

                    header.Nodes.AddRange(list, NotifyCollectionChangedAction.Add);
                }

                if (currentProducts is { Count: > 0 })
                {
                    header.Products.AddRange(currentProducts.Select(t => new SedoFlowStatusProductModel(t)), NotifyCollectionChangedAction.Add);
                }

                Items.Add(header);
            }

            // Runs only after every header is in Items so the copy loop in GetTobSiginImages
            // reaches all of them.
            GetTobSiginImages();
        }

        /// <summary>
        /// Known status codes, listed from the final stage to the first per their comments; the
        /// position is the tie-break rank used in LoadAsync.
        /// </summary>
        static readonly string[] _statusCodes =
        {
            "T50", // 订单签收
            "T40", // 运输完成
            "T30", // 开始运输
            "T20", // 调度生效
            "W40", // 装车完成
            "W30", // 拣货完成
            "W20", // 开始拣货
            "W10", // 库房审核
            "10", // 订单生成
        };

        /// <summary>
        /// Accumulates the fetched URLs; GetTobSiginImages appends to it rather than replacing it.
        /// </summary>
        public List<string> PhotoUrls { get; } = new List<string>();
    }

    public class SedoFlowStatusItemModel : NotificationObject
    {

        private bool _isOpen;
        /// <summary>
        /// Toggled by ToggleCommand; notifies so the header can expand or collapse.
        /// </summary>
        public bool IsOpen
        {
            get => _isOpen;
            set => SetProperty(ref _isOpen, value);
        }


        private string? _billNo;
        public string? BillNo
        {
            get => _billNo;
            set => SetProperty(ref _billNo, value);
        }

        private string? _deliveryTypeName;
        //送货方式
        public string? DeliveryTypeName
        {
            get => _deliveryTypeName;
            set => SetProperty(ref _deliveryTypeName, value);
        }

        public ObservableRangeCollection<SedoFlowStatusNodeModel> Nodes { get; } = new ObservableRangeCollection<SedoFlowStatusNodeModel>();

        public ObservableRangeCollection<SedoFlowStatusProductModel> Products { get; } = new ObservableRangeCollection<SedoFlowStatusProductModel>();

        private int _tabIndex;
        public int TabIndex
        {
            get => _tabIndex;
            set => SetProperty(ref _tabIndex, value);
        }

        /// <summary>
        /// The command parameter is a string; only "0" and "1" change the tab, and any other value
        /// keeps the current TabIndex.
        /// </summary>
        public ICommand SwitchTabCommand => new Command<string>(args =>
        {
            TabIndex = args switch
            {
                "0" => 0,
                "1" => 1,
                _ => TabIndex
            };
        });

        public ICommand ToggleCommand => new Command(() =>
        {
            IsOpen = !IsOpen;
        });

        public ObservableRangeCollection<string> PhotoUrls { get; set; } = new ObservableRangeCollection<string>();

        public ICommand LookPhotosCommand => new Command(async () =>
        {
            // ToList passes a copy, so later additions to PhotoUrls do not reach an open page.
            var page = new BraswerPhotosPage(PhotoUrls.ToList());
            await page.ShowAsync();
        });
    }

    public class SedoFlowStatusNodeModel : NotificationObject
    {
        public SedoFlowStatusNodeModel()
        {
        }

        /// <summary>
        /// Every node built here counts as completed. Title, icon and description are chosen by
        /// code; an unmatched code leaves them null.
        /// </summary>
        public SedoFlowStatusNodeModel(string code, DateTime time, OmsRoutingNodeDto? dto) : this()
        {
            Code = code;
            Time = time;
            IsCompleted = true;

            switch (Code)
            {
                case "T50":
                    Title = "回单签收";
                    Icon = "order_process_hdqs";
                    Description = "您的订单已签收";
                    break;
                case "T40":
                    Title = "运单送抵";
                    Icon = "order_process_ydsd";
                    Description = "您的订单已运输完成";
                    break;
                case "T30":
                    Title = "调度发运";
                    Icon = "order_process_ddfy";
                    Description = "您的订单已开始运输";
                    break;
                case "T20":
                    Title = "调度生效";
                    Icon = "order_process_ddsx";
                    // Adds a second line with driver name, phone, vehicle model and plate; null
                    // dto fields print as empty text.
                    Description = "您的订单已分配司机，准备提货。" +
                                  Environment.NewLine +
                                  $"{dto?.DriverName} {dto?.DriverPhone} | {dto?.VehicleModel} {dto?.TruckPlate}";
                    break;
                case "W40":
                    Title = "发货完成";
                    Icon = "order_process_fywc";
                    Description = "您的订单已装车完毕，即将开始运输";
                    break;
                case "W30":
                    Title = "拣货完成";
                    Icon = "order_process_jhwc";
                    Description = "您的订单拣货已完成，即将开始装车";
                    break;
                case "W20":
                    Title = "开始拣货";
                    Icon = "order_process_jhwc";
                    Description = "您的订单已开始拣货";
                    break;
                case "W10":
                    Title = "已审核";
                    Icon = "order_process_cksh";
                    Description = "您的订单已审核完毕，即将开始拣货";
                    break;
                // This stage sets no Icon, so it stays null.
                case "10":
                    Title = "已生成";
                    Description = "您的订单已生成";
                    break;
            }
        }

        /// <summary>
        /// 节点代码
        /// </summary>
        public string Code { get; set; }

        /// <summary>
        /// Plain property without change notification, like Code, Icon and IsLast; changes after
        /// binding are not shown.
        /// </summary>
        public string Title { get; set; }

        private DateTime? _time;

        /// <summary>
        /// 节点时间
        /// </summary>
        public DateTime? Time
        {
            get => _time;
            set => SetProperty(ref _time, value);
        }

        private string? _description;

        /// <summary>
        /// 节点描述
        /// </summary>
        public string? Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        private bool _processing;
        /// <summary>
        /// 当前状态
        /// </summary>
        public bool Processing
        {
            get => _processing;
            set => SetProperty(ref _processing, value);
        }

        private bool _isCompleted;
        /// <summary>
        /// 已完成
        /// </summary>
        public bool IsCompleted
        {
            get => _isCompleted;
            set => SetProperty(ref _isCompleted, value);
        }

        public string? Icon { get; set; }

        /// <summary>
        /// 是否最后一个
        /// </summary>
        public bool IsLast { get; set; }
    }

    public class SedoFlowStatusProductModel : NotificationObject
    {
        public SedoFlowStatusProductModel()
        {
        }

        /// <summary>
        /// Copies the product fields for display in a header's product tab.
        /// </summary>
        public SedoFlowStatusProductModel(OmsRoutingProductDto dto)
        {
            PhotoUrl = dto.PhotoUrl;
            Name = dto.Name;
            Code = dto.Code;
            Quantity = dto.Quantity;
            UnitName = dto.UnitName;
        }

        /// <summary>
        /// 图片
        /// </summary>
        public string? PhotoUrl { get; set; }

        /// <summary>
        /// 商品名称
        /// </summary>
        public string? Name { get; set; }

        /// <summary>
        /// 编码
        /// </summary>
        public string? Code { get; set; }

        /// <summary>
        /// 数量
        /// </summary>
        public decimal Quantity { get; set; }

        /// <summary>
        /// 单位
        /// </summary>
        public string? UnitName { get; set; }
    }
}
