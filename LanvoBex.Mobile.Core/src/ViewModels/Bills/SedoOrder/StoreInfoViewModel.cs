/*
 * Shows a customer's store information and three current-month figure cards. The constructor
 * starts RequestShopInfo, which fetches the store info for the customer id and stores it in
 * StoresInfo. It then appends one CurrentMonthViewModel each for amount, count and weight to
 * CurrentMonths. ClosePageCommand hands closing to CloseActon, which the page must set.
 */
using System;
using System.Collections.Generic;
using System.Windows.Input;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Service;
using LanvoBex.Mobile.Service.Implements.Remote;
using LanvoBex.Mobile.Data.Models.Bill;

namespace LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder
{
    public class StoreInfoViewModel:ViewModelBase
    {

        public ObservableRangeCollection<CurrentMonthViewModel> CurrentMonths { get; set; } = new ObservableRangeCollection<CurrentMonthViewModel>();

        private LanvoBex.Mobile.Data.Models.Bill.StoresInfoDto _storesInfoDto;
        public StoresInfoDto StoresInfo
        {
            get { return _storesInfoDto; }
            set { SetProperty(ref _storesInfoDto, value); }
        }

        public Action CloseActon { get; set; }

        private SedoOrderService _netService = new SedoOrderService();

        public StoreInfoViewModel(long custId)
        {
            RequestShopInfo(custId);
        }

        private async void RequestShopInfo(long custId)
        {
            await Proxy.GuardAsync(async () =>
            {
                var response = await _netService.GetShopInfoAsync(custId);
                StoresInfo = response;
                // Each card takes its column from its position, 0 to 2, and splits its difference
                // rate into the signed Rale, its magnitude AbsRale and an isRising flag. A rate of
                // -0.15 gives AbsRale 0.15 and isRising false, and a rate of exactly zero also
                // counts as not rising.
                var result = new List<CurrentMonthViewModel>()
                {
                    new CurrentMonthViewModel()
                    {
                        Title="订单金额",
                        Amount=(double)StoresInfo.MonSedoAmount,
                        Column=0,
                        Rale= StoresInfo.SedoAmountDifferRate,
                        AbsRale=Math.Abs(StoresInfo.SedoAmountDifferRate),
                        isRising=StoresInfo.SedoAmountDifferRate>0
                    },
                    new CurrentMonthViewModel()
                    {
                        Title="订单数",
                        Amount=StoresInfo.MonSedoNum,
                        Column=1,
                        Rale =StoresInfo.SedoNumDifferRate,
                        AbsRale= Math.Abs(StoresInfo.SedoNumDifferRate),
                        isRising=StoresInfo.SedoNumDifferRate>0
                    },
                    new CurrentMonthViewModel()
                    {
                        Title="订单重量(吨)",
                        Amount=(double)StoresInfo.MonSedoWeight,
                        Column=2,
                        Rale = StoresInfo.SedoWeightDifferRate,
                        AbsRale=Math.Abs(StoresInfo.SedoWeightDifferRate),
                        isRising=StoresInfo.SedoWeightDifferRate>0
                    }
                };

                // Appends rather than replaces; each instance requests once from its constructor,
                // so the list ends up holding just these three cards.
                CurrentMonths.AddRange(result);
            });                         
        }

        public ICommand ClosePageCommand => new Command(() =>
        {
            CloseActon.Invoke();
        });
    }

    /// <summary>
    /// Holds one figure card. Only Column raises change notifications; the other values are set
    /// once when the card is built.
    /// </summary>
    public class CurrentMonthViewModel : NotificationObject
    {
        public string Title { get; set; }

        public double Amount { get; set; }

        private int _column;
        public int Column
        {
            get => _column;
            set => SetProperty(ref _column, value);
        }

        public bool isRising { get; set; }

        public decimal Rale { get; set; }

        public decimal AbsRale { get; set; }
    }
}
