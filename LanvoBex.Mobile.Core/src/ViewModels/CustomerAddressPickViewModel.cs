/*
 * Backs a modal page for picking an address. The owner supplies SearchAction to search for the
 * typed Keyword and SelectAction to receive the tapped result. The view model itself never fills
 * Locations or sets IsSearchRunning. Back closes the modal.
 */
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Service.Interfaces;
using System;
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.ViewModels
{
    public class CustomerAddressPickViewModel : ViewModelBase
    {
        #region Fields

        private string _keyword;

        private bool _isSearchRunning;

        #endregion Fields

        #region Proerties

        public ObservableRangeCollection<AMapLocationItem> Locations { get; set; } = new ObservableRangeCollection<AMapLocationItem>();

        public string Keyword
        {
            get { return _keyword; }
            set { SetProperty(ref _keyword, value); }
        }

        public Action<string> SearchAction { get; set; }

        public Action<AMapLocationInfo> SelectAction { get; set; }

        /// <summary>
        /// 查询中
        /// </summary>
        public bool IsSearchRunning
        {
            get { return _isSearchRunning; }
            set { SetProperty(ref _isSearchRunning, value); }
        }

        #endregion Proerties

        #region Commands

        /// <summary>
        /// Both commands call the owner's actions directly, so SearchAction and SelectAction are
        /// set before the page is used.
        /// </summary>
        public ICommand SearchCommand => new Command(() => SearchAction.Invoke(Keyword));

        public ICommand SelectCommand => new Command<ItemTappedEventArgs>
            (args =>
            {
                // A tapped item that is not an AMapLocationItem passes null to SelectAction.
                SelectAction.Invoke((args.Item as AMapLocationItem)?.LocationInfo);
            });

        #endregion Commands

        #region Methods

        protected async override void OnBackClick()
        {
            await NavigationHelper.PopModalAsync();
        }

        #endregion Methods
    }

    #region Dts

    /// <summary>
    /// One result row wrapping the location info; IsCurrentLocation starts false.
    /// </summary>
    public class AMapLocationItem
    {
        public AMapLocationItem(AMapLocationInfo aMapLocationInfo)
        {
            LocationInfo = aMapLocationInfo;
        }

        public AMapLocationInfo LocationInfo { get; set; }

        public bool IsCurrentLocation { get; set; } = false;
    }

    #endregion Dts
}
