using System;
using System.Collections.Generic;
using System.Windows.Input;
using LanvoBex.Mobile.Core.ViewModels.PersonOrder;
using LanvoBex.Mobile.Core.Views.Bills.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Data.Request.PersonOrder;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Sedo.SubViewModels
{
    /// <summary>
    /// One row of the pick-up bill list: the bill as the list service gives it, and the list's
    /// commands for the row's buttons. State changes (voiding, audit) go through the bill, whose
    /// notifications the row passes on.
    /// </summary>
    public class SedoOrderItemViewModel : NotificationObject, IItemViewModel
    {
        private readonly SedoListViewModel _parentViewModel;

        public SedoOrderItemViewModel(SedoListViewModel parentViewModel, SedoOrderItemDto dto)
        {
            _parentViewModel = parentViewModel;
            Dto = dto;
            dto.PropertyChanged += (sender, e) => OnPropertyChanged(e.PropertyName);
        }

        public SedoOrderItemDto Dto { get; }

        public long Id => Dto.Id;

        public string OrderNum => Dto.OrderNum;

        public string ShopName => Dto.ShopName;

        public DateTime? DoBillDate => Dto.DoBillDate;

        public decimal Amount => Dto.Amount;

        public long CustId => Dto.CustId;

        public long DistributorId => Dto.DistributorId;

        public bool IsShop => Dto.IsShop;

        public bool IsSubsidiaryCust => Dto.IsSubsidiaryCust;

        public BusinessLineEnum CustBussLineEnum => Dto.CustBussLineEnum;

        public SedoBillTypeSubId BillTypeSubId => Dto.BillTypeSubId;

        public string BillTypeSubName => Dto.BillTypeSubName;

        public List<SedoOrderDetailViewModel> Products => Dto.Products ?? (Dto.Products = new List<SedoOrderDetailViewModel>());

        public IEnumerable<SedoOrderDetailViewModel> ShowProducts => Dto.ShowProducts;

        public int Count => Dto.Count;

        public int StatusId
        {
            get => Dto.StatusId;
            set
            {
                Dto.StatusId = value;
                RaisePropertyChanged(nameof(StatusId), nameof(IsCancelEnabled));
            }
        }

        public string StatusText
        {
            get => Dto.StatusText;
            set
            {
                Dto.StatusText = value;
                OnPropertyChanged();
            }
        }

        public bool IsCancelEnabled => Dto.IsCancelEnabled;

        public bool DestroyOrderRunning => Dto.DestroyOrderRunning;

        public void ChangeOrderStatusToDestroy(string destroyOrderText) => Dto.ChangeOrderStatusToDestroy(destroyOrderText);

        public void OnDestroyBeging() => Dto.OnDestroyBeging();

        public void OnDestroyEnd() => Dto.OnDestroyEnd();

        public ItemViewType ItemViewType => ItemViewType.ItemBillDetail;

        public ICommand ViewDetailCommand => _parentViewModel?.ViewDetailCommand;

        public ICommand DestroyOrderCommand => _parentViewModel?.DestroyOrderCommand;

        public ICommand PrintBillCommand => _parentViewModel?.PrintBillCommand;

        public bool IsDestroyGranted => _parentViewModel?.IsDestroyGranted ?? false;

        public bool IsPrintGranted => _parentViewModel?.IsPrintGranted ?? false;
    }
}
