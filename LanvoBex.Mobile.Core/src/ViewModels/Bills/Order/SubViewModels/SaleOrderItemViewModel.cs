/*
 * Represents one sale order in the order list, built either from a header DTO together with its
 * parent list view model or from a query DTO. Each constructor copies the header fields, converts
 * the line DTOs into OrderItemDetailViewModel items, keeps the first three lines for display and
 * totals the whole-bill price change. Command and permission members forward to the parent view
 * model. The destroy methods switch the row to the deleted status and toggle its busy flag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Bills.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.SaleOrder;
using LanvoBex.Mobile.Stores.Common;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Order.SubViewModels
{
    // 销售订单列表模型
    public class SaleOrderItemViewModel : ViewModelBase, IItemViewModel
    {
        /// <summary>
        /// Set only by the constructor that receives OrderListViewModel; the IItemViewModel members
        /// at the end read through it.
        /// </summary>
        private OrderListViewModel _parentViewModel;

        public DateTime DoBillDate { get; set; }

        public decimal TotalAmount { get; set; }

        /// <summary>
        /// Header totals copied from the DTO, separate from TotalBaseQuantity and TotalMinQuantity,
        /// which are summed from Details.
        /// </summary>
        public decimal TotalBaseUnitQty { get; set; }

        public decimal TotalMinUnitQty { get; set; }

        public long Id { get; set; }

        public string BillNo { get; set; }

        /// <summary>
        /// 客户ID
        /// </summary>
        public long CustId { get; set; }

        public string SaleTypeId { get; set; }
        public string SaleTypeName { get; set; }

        public string DeliverAddr { get; set; }

        /// <summary>
        /// 客户名称
        /// </summary>
        public string CustName { get; set; }

        private int statusId;
        /// <summary>
        /// 订单状态
        /// </summary>
        public int StatusId
        {
            get { return statusId; }
            set { SetProperty(ref statusId, value); }
        }

        private string statusName;
        /// <summary>
        /// 订单状态
        /// </summary>
        public string StatusName
        {
            get { return statusName; }
            set { SetProperty(ref statusName, value); }
        }

        //取消按钮是否可用
        public bool IsCancelEnabled => StatusId == 2;

        // 是否来自外部ERP
        public bool FromZalnotix => SourceSysTypeId == "8";

        /// <summary>
        /// 单据业务类型二级分类id
        /// </summary>
        public long BillTypeSubId { get; set; }

        /// <summary>
        /// 单据业务类型二级分类Name
        /// </summary>
        public string BillTypeSubName { get; set; }

        /// <summary>
        /// 订单来源
        /// </summary>
        public string SourceSysTypeId { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public long CreateUserId { get; set; }

        /// <summary>
        /// 创建人
        /// </summary>
        public string CreateUserName { get; set; }

        /// <summary>
        /// 收货人
        /// </summary>
        public string DeliverName { get; set; }
        /// <summary>
        /// 收货人联系方式
        /// </summary>
        public string DeliverContact { get; set; }

        /// <summary>
        /// 单头整单改价
        /// </summary>
        public decimal CostDiscountAmount { get; set; }
        /// <summary>
        /// 整单改价备注
        /// </summary>
        public string CostDiscountRemark { get; set; }

        /// <summary>
        /// 外部系统单据时间
        /// </summary>
        public DateTime ICBillDate { get; set; }


        //公司客户业务线 见:BusinessLineEnum,max=1
        public BusinessLineEnum CustBussLineEnum { get; }

        //是否分公司客户 cust.CustClassId !=3
        public bool IsSubsidiaryCust { get; set; }

        /// <summary>
        /// Filled only by the query-DTO constructor.
        /// </summary>
        public string DelId { get; set; }

        private bool destroyOrderRunning;
        /// <summary>
        /// Busy flag set by OnDestroyBeging and cleared by OnDestroyEnd, including at the end of
        /// ChangeOrderStatusToDestroy.
        /// </summary>
        public bool DestroyOrderRunning
        {
            get => destroyOrderRunning;
            set => SetProperty(ref destroyOrderRunning, value);
        }

        #region 依赖详情属性
        /// <summary>
        /// 商品详情
        /// </summary>
        public List<OrderItemDetailViewModel> Details { get; }

        // 只显示三条
        public List<OrderItemDetailViewModel> DetailsToDisplay { get; }

        /// <summary>
        /// 销售单数量
        /// </summary>
        public decimal TotalBillQuantity
        {
            get
            {
                // Summed on each read over all lines, gift lines included; for example quantities
                // 2, 3 and 1 give 6.
                if (Details == null || Details.Count == 0)
                    return 0;
                return Details.Sum(x => x.Quantity);
            }
        }

        /// <summary>
        /// 销售单小单位数量小计
        /// </summary>
        public decimal TotalMinQuantity
        {
            get
            {
                // Same per-read sum over the lines' MinUnitQty, returning 0 for no lines.
                if (Details == null || Details.Count == 0)
                    return 0;
                return Details.Sum(x => x.MinUnitQty);
            }
        }

        /// <summary>
        /// 销售单基本单位数量小计
        /// </summary>
        public decimal TotalBaseQuantity
        {
            get
            {
                // Same per-read sum over the lines' BaseUnitQty.
                if (Details == null || Details.Count == 0)
                    return 0;
                return Details.Sum(x => x.BaseUnitQty);
            }
        }

        /// <summary>
        /// 整单改价小计
        /// </summary>
        public decimal TotalCostDiscountAmount { get; }




        #endregion

        #region ctor

        /// <summary>
        /// Needs the parent list view model for the forwarded commands and permissions.
        /// </summary>
        public SaleOrderItemViewModel(OrderListViewModel viewModel, SaleOrderMobileHeaderRetDto dto)
        {
            _parentViewModel = viewModel;


            DoBillDate = dto.DoBillDate;
            TotalAmount = dto.TotalAmount;
            TotalBaseUnitQty = (decimal)dto.TotalBaseUnitQty;
            TotalMinUnitQty = (decimal)dto.TotalMinUnitQty;
            Id = dto.Id;
            BillNo = dto.BillNo;
            CustId = dto.CustId;
            CustName = dto.CustName;
            SaleTypeId = dto.SaleTypeId;
            SaleTypeName = dto.SaleTypeName;
            DeliverAddr = dto.DeliverAddr;
            StatusId = dto.StatusId;
            // Falls back to DataTransfer.GetOrderStatus when the DTO carries no status name; the
            // query-DTO constructor has no such fallback.
            StatusName = dto.StatusName ?? DataTransfer.GetOrderStatus(dto.StatusId);
            BillTypeSubId = dto.BillTypeSubId;
            BillTypeSubName = dto.BillTypeSubName;
            SourceSysTypeId = dto.SourceSysTypeId;
            CreateUserId = dto.CreateUserId;
            CreateUserName = dto.CreateUserName;
            DeliverName = dto.DeliverName;
            DeliverContact = dto.DeliverContact;
            CostDiscountAmount = dto.CostDiscountAmount;
            CostDiscountRemark = dto.CostDiscountRemark;
            ICBillDate = dto.ICBillDate;
            // Narrowed to int before the enum cast; a value that is not a defined BusinessLineEnum
            // member still converts without error.
            CustBussLineEnum = (BusinessLineEnum)(int)dto.CustBussLineId;

            // A missing line list becomes an empty list, so Details is non-null after either
            // constructor.
            Details = dto.Details?.Select(d => new OrderItemDetailViewModel(d)).ToList() ?? new List<OrderItemDetailViewModel>();
            DetailsToDisplay = Details.Count > 3 ? Details.Take(3).ToList() : Details;




            // Computed once here as the header price change plus the discounts of non-gift lines.
            // For example, 10 + 2 + 1.5 = 13.5, with a gift line's discount of 3 left out. Later
            // changes to CostDiscountAmount are not reflected.
            TotalCostDiscountAmount = CostDiscountAmount + Details.Where(x => x.IsGiven == false).Sum(x => x.DiscountAmount);
        }



        // from query , 和前面的构造方法相同，但是明确目标值的来源
        public SaleOrderItemViewModel(SaleOrderMobileRetDto dto)
        {

            // This constructor leaves SourceSysTypeId, CustBussLineEnum, the header quantity
            // totals and _parentViewModel at their defaults, so FromZalnotix is false for these
            // rows.
            DoBillDate = dto.DoBillDate;
            TotalAmount = dto.TotalAmount;
            Id = dto.Id;
            BillNo = dto.BillNo;
            CustId = dto.CustId;
            CustName = dto.CustName;
            StatusId = dto.StatusId;
            StatusName = dto.StatusName;
            SaleTypeId = dto.SaleTypeId;
            SaleTypeName = dto.SaleTypeName;
            BillTypeSubId = dto.BillTypeSubId;
            BillTypeSubName = dto.BillTypeSubName;
            CreateUserId = dto.CreateUserId;
            CreateUserName = dto.CreateUserName;
            DelId = dto.DelId;
            DeliverName = dto.DeliverName;
            DeliverAddr = dto.DeliverAddr;
            DeliverContact = dto.DeliverContact;
            CostDiscountAmount = dto.CostDiscountAmount;
            CostDiscountRemark = dto.CostDiscountRemark;
            ICBillDate = dto.ICBillDate;
            Details = dto.SaleOrderMobileDetlDtos?.Select(d => new OrderItemDetailViewModel(d)).ToList() ?? new List<OrderItemDetailViewModel>(); ;
            DetailsToDisplay = Details.Count > 3 ? Details.Take(3).ToList() : Details;
            TotalCostDiscountAmount = CostDiscountAmount + Details.Where(x => x.IsGiven == false).Sum(x => x.DiscountAmount);
            // Only this constructor sets IsSubsidiaryCust.
            IsSubsidiaryCust = dto.IsSubsidiaryCust;
        }
        #endregion

        /// <summary>
        /// Switches the row to the deleted status with the given display text. IsCancelEnabled
        /// depends on StatusId but has no setter, so its change is announced here. The busy flag is
        /// cleared last.
        /// </summary>
        public void ChangeOrderStatusToDestroy(string destroyOrderText)
        {
            StatusId = (int)BillStatusEnum.Deleted;
            StatusName = destroyOrderText;
            RaisePropertyChanged(nameof(IsCancelEnabled));
            OnDestroyEnd();
        }

        public void OnDestroyBeging()
        {
            // Marks the row busy; ChangeOrderStatusToDestroy or OnDestroyEnd clears the flag
            // again.
            DestroyOrderRunning = true;
        }

        public void OnDestroyEnd()
        {
            DestroyOrderRunning = false;
        }



        #region IItemViewModel impl

        public ItemViewType ItemViewType => ItemViewType.ItemBillDetail;

        //查看明细的时候触发
        public System.Windows.Input.ICommand ViewDetailCommand => _parentViewModel.ViewDetailCommand;

        /// <summary>
        /// These members read the parent on each access, so they reflect its current commands and
        /// permissions.
        /// </summary>
        public System.Windows.Input.ICommand PrintBillCommand => _parentViewModel.PrintBillCommand;

        public bool IsPrintGranted => _parentViewModel.IsPrintGranted;

        public bool IsDestroyGranted => _parentViewModel.IsDestroyGranted;


        //作废销售单
        public System.Windows.Input.ICommand DestroyOrderCommand => _parentViewModel.DestroyOrderCommand;


        #endregion
    }
}
