using System;
using System.Windows.Input;
using LanvoBex.Mobile.Core.ViewModels.Base;
using LanvoBex.Mobile.Service.Implements.Local;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Service.Interfaces;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.Common
{
    /// <summary>
    /// Base of the screens that start an order (sale order or delivery): the header fields
    /// picked before the product list opens.
    /// </summary>
    public abstract class CreateViewModel : ViewModelBase
    {
        protected readonly ICustomerService _customerService;
        protected readonly IBaseDataService _baseDataService;

        private long _companyId;
        private long _companyBranchId;
        private long _distributorId;
        private string _distributorBranchName;
        private string _saleType;
        private string _saleTypeName;
        private string _billType;
        private string _billTypeName;
        private string _deliveryType;
        private string _deliveryTypeName;
        private DateTime _purchaseDate = DateTime.Today;

        protected CreateViewModel(bool isLocal)
        {
            IsLocal = isLocal;
            // Offline the customer comes from the local database, online from the server.
            _customerService = isLocal ? new LocalCustomerService() : new CustomerService();
            _baseDataService = GetService<IBaseDataService>();
        }

        public bool IsLocal { get; }

        public long CompanyId
        {
            get => _companyId;
            set => SetProperty(ref _companyId, value);
        }

        /// <summary>
        /// 户头（经销商分部）
        /// </summary>
        public long CompanyBranchId
        {
            get => _companyBranchId;
            set => SetProperty(ref _companyBranchId, value);
        }

        public long DistributorId
        {
            get => _distributorId;
            set => SetProperty(ref _distributorId, value);
        }

        public string DistributorBranchName
        {
            get => _distributorBranchName;
            set => SetProperty(ref _distributorBranchName, value);
        }

        public long? ChannelTypeId { get; set; }

        /// <summary>
        /// 销售类型
        /// </summary>
        public string SaleType
        {
            get => _saleType;
            set => SetProperty(ref _saleType, value);
        }

        public string SaleTypeName
        {
            get => _saleTypeName;
            set => SetProperty(ref _saleTypeName, value);
        }

        /// <summary>
        /// 单据类型
        /// </summary>
        public string BillType
        {
            get => _billType;
            set
            {
                if (SetProperty(ref _billType, value))
                {
                    OnBillType();
                }
            }
        }

        public string BillTypeName
        {
            get => _billTypeName;
            set => SetProperty(ref _billTypeName, value);
        }

        /// <summary>
        /// 交货方式
        /// </summary>
        public string DeliveryType
        {
            get => _deliveryType;
            set => SetProperty(ref _deliveryType, value);
        }

        public string DeliveryTypeName
        {
            get => _deliveryTypeName;
            set => SetProperty(ref _deliveryTypeName, value);
        }

        /// <summary>
        /// 下单日期
        /// </summary>
        public DateTime PurchaseDate
        {
            get => _purchaseDate;
            set => SetProperty(ref _purchaseDate, value);
        }

        /// <summary>
        /// 退货、赠回
        /// </summary>
        public bool IsReturnBillType => BillType == "102" || BillType == "114";

        /// <summary>
        /// 赠送、赠回
        /// </summary>
        public bool IsGiftBillType => BillType == "113" || BillType == "114";

        public abstract ICommand ChooseSaleTypeCommand { get; }

        public abstract ICommand ChooseBillTypeCommand { get; }

        public abstract ICommand ChooseDeliveryTypeCommand { get; }

        /// <summary>
        /// Runs after the bill type has changed.
        /// </summary>
        protected virtual void OnBillType()
        {
            RaisePropertyChanged(nameof(IsReturnBillType), nameof(IsGiftBillType));
        }
    }
}
