/*
 * Base class for visit screens. It takes a customer and copies its name, code, address and
 * coordinates into fields that back bindable properties. It leaves the visit action and the
 * handling of location fixes to subclasses through OperateCommand and OnLocationUpdated.
 * GetShopNameOrCodeForWaterContent picks between the displayed and the standard customer name and
 * code, depending on whether the current user is a group user.
 */
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.Views.Visit;
using LanvoBex.Mobile.Data.Models;
using LanvoBex.Mobile.Data.Models.Customer;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.Visit
{
    public abstract class VisitViewModelBase : ViewModelBase
    {
        /// <summary>
        /// Constants shared with subclasses. Nothing in this class reads radius or timeFormat.
        /// </summary>
        protected const double radius = 500;
        protected const string timeFormat = "yyyy/MM/dd HH:mm";
        private string locationTip = "正在获取您的位置...";
        private string customerName;
        private string customerAddress;
        private string customerCode;
        private string operationTip;
        private bool inFence;

        protected readonly IVisitService visitService;
        protected bool Located = false;
        protected AMapLocationInfo Location;
        protected IBusinessCustomerDto customer;
        protected double customerLatitude;
        protected double customerLongitude;

        public string Title { get; set; }

        public BusinessCustomerType BusinessCustomerType { get; private set; }

        public string CustomerName
        {
            get => customerName;
            set => SetProperty(ref customerName, value);
        }

        public string CustomerCode
        {
            get => customerCode;
            set => SetProperty(ref customerCode, value);
        }

        public string CustomerAddress
        {
            get => customerAddress;
            set => SetProperty(ref customerAddress, value);
        }

        public string LocationTip
        {
            get => locationTip;
            set => SetProperty(ref locationTip, value);
        }

        public bool InFence
        {
            get => inFence;
            set => SetProperty(ref inFence, value);
        }

        public string OperationTip
        {
            get => operationTip;
            set => SetProperty(ref operationTip, value);
        }

        /// <summary>
        /// 页面加载时间
        /// </summary>
        public string Time { get; }

        public ICommand GoToVisitHistoryPageCommand => new Command(async () =>
                       await NavigationHelper.PushPageAsync(new VisitHistoryPage(customer.CustomerId, BusinessCustomerType)));

        public abstract ICommand OperateCommand { get; }

        public VisitViewModelBase(IBusinessCustomerDto customer,
            BusinessCustomerType customerType, string title, string operationTip)
        {
            BusinessCustomerType = customerType;
            this.customer = customer;
            // The backing fields are written directly, so no change notices fire during
            // construction. A null customer leaves name, code and address null and the coordinates
            // at 0.
            customerName = customer?.CustomerName;
            customerCode = customer?.CustomerCode;
            var addressInfo = customer?.AddressInfo;
            // Regular visit customers get no address. Every other type uses AddressInfo.Address.
            customerAddress = customerType != BusinessCustomerType.RegularVisitCustomer ? addressInfo?.Address : null;
            customerLatitude = addressInfo?.Latitude ?? 0;
            customerLongitude = addressInfo?.Longitude ?? 0;
            this.operationTip = operationTip;
            Title = title;
            // Time keeps only the hour and minute of construction, for example "14:05".
            Time = DateTime.Now.ToString("HH:mm");
            visitService = GetService<IVisitService>();
        }

        /// <summary>
        /// Group users get the standard name and code, and everyone else gets CustomerName and
        /// CustomerCode. For non-CP customers the standard values start as the displayed ones, so
        /// the choice only makes a difference for CP customers. A CP-typed customer that is not a
        /// CustomerCpDto gives nulls for group users.
        /// </summary>
        protected void GetShopNameOrCodeForWaterContent(
            out string customerName, out string customerCode)
        {
            var name = CustomerName;
            var code = CustomerCode;
            var standardCustomerName = CustomerName;
            var standardCustomerCode = CustomerCode;
            if (BusinessCustomerType == BusinessCustomerType.CpCustomer)
            {
                var cpCustomer = customer as CustomerCpDto;
                standardCustomerName = cpCustomer?.StandardCustomerName;
                standardCustomerCode = cpCustomer?.StandardCustomerCode;
            }

            if (PreferenceService.IsGroupUser)
            {
                customerCode = standardCustomerCode;
                customerName = standardCustomerName;
            }
            else
            {
                customerCode = code;
                customerName = name;
            }
        }

        /// <summary>
        /// Abstract hook that receives an AMap location fix. All handling of the fix is left to
        /// subclasses.
        /// </summary>
        public abstract void OnLocationUpdated(AMapLocationInfo location);
    }
}
