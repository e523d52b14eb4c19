/*
 * Backs a page that lists shop QR codes. The list is filled once from the items passed to the
 * constructor, and closing calls an action supplied by the host. Each item combines a customer id
 * and a salesman id into a key and exposes display fields that notify on change.
 */
using LanvoBex.Mobile.Core.ViewModels;
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels.ShopQRCode
{
    public class ShopQRCodeViewModel : ViewModelBase
    {
        /// <summary>
        /// Must be assigned before ClosePageCommand runs, because the command calls it without a
        /// null check.
        /// </summary>
        public Action CloseActon { get; set; }
        public ObservableRangeCollection<QRCodeInfoItemViewModel> QrCodePaths { get; } = new ObservableRangeCollection<QRCodeInfoItemViewModel>();

        public ShopQRCodeViewModel(List<QRCodeInfoItemViewModel> qRInfoList)
        {
            QrCodePaths.AddRange(qRInfoList);
        }

        /// <summary>
        /// A new Command is built on each read of the property.
        /// </summary>
        public ICommand ClosePageCommand => new Command(() =>
        {
            CloseActon();
        });




    }
    public class QRCodeInfoItemViewModel : NotificationObject
    {
        public string CustId { get; set; }
        public string SalesManId { get; set; }
        /// <summary>
        /// Built on each read and raises no change notification. For example, CustId "C1" and
        /// SalesManId "S9" give "C1,S9". A null id leaves its side empty, as in ",S9".
        /// </summary>
        public string? QrCodeKey { get { return CustId + "," + SalesManId; } }

        private string? _branchName;
        public string? BranchName
        {
            get { return _branchName; }
            set { SetProperty(ref _branchName, value); }
        }
        private string? _salesManName;
        public string? SalesManName
        {
            get { return _salesManName; }
            set { SetProperty(ref _salesManName, value); }
        }
        private string? _salesManPhoneNum;
        public string? SalesManPhoneNum
        {
            get { return _salesManPhoneNum; }
            set { SetProperty(ref _salesManPhoneNum, value); }
        }


    }
}
