/*
 * Shows the routing progress of one order as a timeline of status nodes. The constructor stores
 * the delivery label and starts LoadAsync, which fetches the order's routing records and keeps the
 * most recent record for each status code. It turns each kept record into a ProcessNodeItemModel
 * and appends them to Nodes, newest first. ProcessNodeItemModel maps a status code to its title,
 * icon and description, and the view model then marks the newest node as in progress and the
 * oldest as the last one.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Data.Models.OMS;
using LanvoBex.Mobile.Data.Request.OMS;
using LanvoBex.Mobile.Service;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder
{
    public class SedoProcessStatusViewModel : ViewModelBase
    {
        private readonly ISedoOrderService _service;
        private string _deliverName;
        public SedoProcessStatusViewModel(ID orderId,string deliverName)
        {
            _service = new SedoOrderService();
            DeliverName = deliverName;
            LoadAsync(orderId);
        }

        public string Address { get; set; }

        public string Contact { get; set; }

        public string Phone { get; set; }

        public string DeliverName { 
            get=>_deliverName;
            set => SetProperty(ref _deliverName, value);
        }

        /// <summary>
        /// True only when DeliverName equals this exact literal; any other value, including null,
        /// hides the distribution view.
        /// </summary>
        public bool IsShowDistributionView => DeliverName == "送货";

        public ObservableRangeCollection<ProcessNodeItemModel> Nodes { get; } = new ObservableRangeCollection<ProcessNodeItemModel>();

        private async void LoadAsync(ID orderId)
        {
            await Proxy.GuardAsync(async () =>
            {
                var orderNodes = await _service.GetListAsync(new OrderRoutingQueryDto()
                {
                    BillId = (long)orderId
                });

                if (orderNodes.Count <= 0)
                {
                    return;
                }
                // Upper-casing the codes lets the removal, the grouping and the switch in
                // ProcessNodeItemModel match codes that arrive in lower case.
                orderNodes.ForEach(dto => dto.NodeStatus = dto.NodeStatus.ToUpperInvariant());
                // Records with code T20 are dropped, so no node is built for that code here.
                orderNodes.RemoveAll(t => t.NodeStatus.Equals(@"T20"));
                // Sorting newest first before grouping matters because GroupBy yields groups in
                // the order their keys first appear, so the groups come out ordered by each code's
                // latest time. Within a group the newest record is taken, so repeated records for
                // one code collapse to a single node.
                var temp = orderNodes.OrderByDescending(item => item.Time)
                    .GroupBy(item => item.NodeStatus)
                    .Select(g => new
                    {
                        Code = g.Key, Data = g.OrderByDescending(t=>t.Time).FirstOrDefault()
                    });
                var items = new List<ProcessNodeItemModel>();
                foreach (var v in temp)
                {
                    var item = new ProcessNodeItemModel(v.Code, v.Data);
                    if (item.Code == "T50")
                    {
                        // Reads Address, Contact and Phone as they stand when this line runs,
                        // after the service call has returned; later changes to them are not
                        // copied into the description.
                        item.Description = $"您的订单已签收，{Address}{Environment.NewLine}{Contact} {Phone}";
                    }
                    items.Add(item);
                }
                if (items.Count <= 0)
                {
                    return;
                }
                // Index 0 holds the newest node, so that node is flagged as in progress, and the
                // oldest node gets IsLast.
                items[0].Processing = true;
                items[^1].IsLast = true;
                Nodes.AddRange(items);
            }, exception => 
            {
                // Errors from the load are shown as a toast at the top, and the task then
                // completes normally without adding any nodes.
                DialogService.Toast(GetMessageForHttpException(exception), ToastPosition.Top);

                return Task.CompletedTask;
            }
            
            );
        }
    }

    public class ProcessNodeItemModel : NotificationObject
    {
        public ProcessNodeItemModel()
        {
        }

        /// <summary>
        /// Every node built by this constructor counts as completed. Time comes from parsing
        /// NodeOperationTime, so an unparsable string throws here.
        /// </summary>
        public ProcessNodeItemModel(string code, OrderRoutingDto dto)
        {
            Code = code;
            Time = DateTime.Parse(dto.NodeOperationTime);
            IsCompleted = true;
            // Codes not listed here leave Title, Icon and Description null. T50 gets no
            // description here because the view model fills it in with the address details.
            switch (Code)
            {
                case "T50":
                    Title = "回单签收";
                    Icon = "order_process_hdqs";
                    break;
                case "T40":
                    Title = "运单送抵";
                    Icon = "order_process_ydsd";
                    Description = "您的订单已运输完成";
                    break;
                case "T30":
                    Title = "调度发运";
                    Icon = "order_process_ddfy";
                    Description = $"您的订单已开始运输{Environment.NewLine}{dto.DriverName} {dto.DriverPhone} | {dto.VehicleModel} {dto.TruckPlate}";
                    break;
                case "T20":
                    Title = "调度生效";
                    Icon = "order_process_ddsx";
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
            }
        }
        public string Code { get; set; }

        public string Title { get; set; }

        private DateTime? _time;
        public DateTime? Time
        {
            get => _time;
            set => SetProperty(ref _time, value);
        }

        private string _description;
        public string Description
        {
            get => _description;
            set => SetProperty(ref _description, value);
        }

        private bool _processing;
        public bool Processing
        {
            get => _processing;
            set => SetProperty(ref _processing, value);
        }

        private bool _isCompleted;
        public bool IsCompleted
        {
            get => _isCompleted;
            set => SetProperty(ref _isCompleted, value);
        }
        public string Icon { get; set; }
        public bool IsLast { get; set; }
    }
}
