/*
 * Shows a purchase order confirmation page in Xamarin.Forms, backed by a Cp or Fb view model
 * chosen by business line and used as the binding context. The second constructor chains into the
 * first, then hands customer, distributor and bill config to the view model. The view model is
 * initialized on first appearance. Scrolling near the bill info frame loads more items, and a
 * view-model callback scrolls the product sections into view after a product page pops.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Purchase;
using LanvoBex.Mobile.Data.Enums;
using System.Threading.Tasks;
using LanvoBex.Mobile.Data.Models.Sedo;

namespace LanvoBex.Mobile.Core.Views.Purchase
{
    [EventTrack("SaleEditPage")]
    public partial class SubmitConfirmPage : ContentPage
    {
        private const double HEADER_HEIGHT = 300;


        public Action<long> CancelOrderCallback
        {
            set
            {
                _viewmodel.CancelOrderCallback = value;
            }
        }

        readonly SubmitConfirmViewModel _viewmodel;

        long OrderId { get; set; }
        BusinessLineEnum BusinessLine { get; set; }

        public SubmitConfirmPage(
            bool isLocal,
            long orderId = 0,
            BusinessLineEnum lineEnum = BusinessLineEnum.Cp,
            bool gobackOnCompleted = false)
        {
            InitializeComponent();


            OrderId = orderId;
            BusinessLine = lineEnum;

            // Any business line other than Cp gets the Fb view model.
            if (lineEnum == BusinessLineEnum.Cp)
            {
                var v = new CpSubmitConfirmViewModel(isLocal, orderId);
                _viewmodel = v;
                BindingContext = v;
            }
            else
            {
                var v = new FbSubmitConfirmViewModel(isLocal, orderId);
                _viewmodel = v;
                BindingContext = v;
            }

            _viewmodel.GobackOnCompleted = gobackOnCompleted;


            // Waits 200 ms before reading frame heights. Example: BillProduct with a bill frame
            // height of 150 gives offset 450; with ScrollY 0 and view height 400, 450 - 0 > 400,
            // so it scrolls to 50, putting the offset at the bottom edge.
            _viewmodel.ProductPagePoppedCallback = async (type) =>
            {
                await Task.Delay(200);

                var offset = type switch
                {
                    OrderItemType.BillProduct => HEADER_HEIGHT + BillProductFrame.Height,
                    OrderItemType.GiftProduct => HEADER_HEIGHT + BillProductFrame.Height + GiftProductFrame.Height,
                    _ => FrameBillInfo.Y,
                };

                if ((offset - ScrollView.ScrollY) > ScrollView.Height)
                {
                    await ScrollView.ScrollToAsync(0, offset - ScrollView.Height, true);
                }
            };
        }



        public SubmitConfirmPage(
            bool isLocal,
            long customerId,
            BillConfig billConfig,
            long distributorId) : this(isLocal, billConfig.BillId ?? 0, billConfig.BusinessLine)
        {
            BusinessLine = billConfig.BusinessLine;
            if (billConfig.BusinessLine == BusinessLineEnum.Cp)
            {
                _viewmodel.CustomerId = customerId;
                // For Cp, the bill config is passed only when BillId was null or non-positive,
                // since a positive BillId becomes OrderId.
                _viewmodel.BillConfig = OrderId > 0 ? null : billConfig;
                _viewmodel.DistributorId = distributorId;
            }
            else
            {
                _viewmodel.CustomerId = customerId;
                _viewmodel.DistributorId = distributorId;
                _viewmodel.BillConfig = billConfig;
            }
        }

        bool _initialized = false;

        protected override void OnAppearing()
        {
            base.OnAppearing();
            // The flag is set after the first call, so Initialize runs once even if the page
            // reappears.
            if (!_initialized)
            {
                _viewmodel.Initialize();
            }

            _initialized = true;
        }

        bool loading = false;
        async void HandleScrolled(object sender, ScrolledEventArgs e)
        {
           
            var threshold = ((ScrollView)sender).Height + 100;
            // Skips while the bill info frame's top is more than the view height plus 100 below
            // the scroll position, or while a load is running; the flag keeps loads from
            // overlapping.
            if (FrameBillInfo.Y - e.ScrollY >  threshold || loading)
            {
                return;
            }

            loading = true;

            await Task.Run(() => _viewmodel.LoadItems(10));

            loading = false;
        }
    }
}
