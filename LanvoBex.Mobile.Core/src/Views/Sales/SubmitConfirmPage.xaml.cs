/*
 * Builds the sales order confirmation page around a SubmitConfirmViewModel. The static factories
 * build a BillConfig for new, edited, copied or preconfigured orders and pass it through the
 * private constructors. Those constructors wire view-model callbacks back to page controls for
 * address focus, submit success and scrolling. On every appearance the view model either runs its
 * first-time setup or recomputes full gifts, and it freezes the draft while the page is hidden.
 * Scrolling close to the bill info frame loads more items, and tapping an item opens a picker for
 * its type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.Sales;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Common;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Models.Sedo;
using LanvoBex.Mobile.Stores.Extensions;
using Microsoft.AppCenter.Analytics;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Data;

namespace LanvoBex.Mobile.Core.Views.Sales
{
    [EventTrackAttribute("SedoEditPage")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SubmitConfirmPage : BasePage
    {
        /// <summary>
        /// Fixed height added to frame heights to locate the gift and present sections after a
        /// product page pops.
        /// </summary>
        private const double HEADER_HEIGHT = 300;

        private readonly SubmitConfirmViewModel _viewmodel;

        /// <summary>
        /// The first appearance runs full initialization, and later appearances only recompute full
        /// gifts.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Set while a batch is loading so that scroll events fired during the load don't start
        /// another one.
        /// </summary>
        private bool loading;

        /// <param name="isLocal">离线模式</param>
        private SubmitConfirmPage(bool isLocal, BusinessLineEnum businessLine)
        {
            InitializeComponent();

            this.BindingContext = _viewmodel = new SubmitConfirmViewModel(isLocal, businessLine);

            _viewmodel.OnUseOtherAddressChanged = (value) =>
            {
                if (value)
                {
                    AddressEditor.Focus();
                }
                else
                {
                    AddressEditor.Unfocus();
                }
            };

            _viewmodel.SubmitCallback = SubmitSucceed;

            _viewmodel.ProductPagePoppedCallback = async (type) => {
                // Waits 200 ms before reading frame heights and positions.
                await Task.Delay(200);

                double offset;
                // Example: for GiftProduct with a 500-high bill frame, offset is 300 + 500 = 800.
                // With a 600-high viewport it scrolls to 200, which puts y 800 at the bottom edge.
                switch (type)
                {
                    case OrderItemType.GiftProduct:
                        offset = HEADER_HEIGHT + BillProductFrame.Height;
                        break;
                    case OrderItemType.Present:
                        offset = HEADER_HEIGHT + BillProductFrame.Height + GiftProductFrame.Height;
                        break;
                    default:
                        offset = FrameBillInfo.Y;
                        break;
                }

                // A non-positive offset skips scrolling, which can happen in the default case if
                // FrameBillInfo.Y is 0.
                if (offset > 0)
                {
                    await ScrollView.ScrollToAsync(0, offset - ScrollView.Height, true);
                }
            };
        }

        /// <param name="isLocal">离线模式</param>
        private SubmitConfirmPage(bool isLocal, BillConfig billConfig, bool isCopyOrder = false, bool gobackOnCompleted = false)
            : this(isLocal, billConfig.BusinessLine)
        {
            // These properties are set before Init, which also receives the same flags.
            _viewmodel.CustomerId = billConfig.CustomerId;
            _viewmodel.GobackOnCompleted = gobackOnCompleted;
            _viewmodel.IsCopyOrder = isCopyOrder;
            _viewmodel.Init(billConfig, isCopyOrder, gobackOnCompleted);
        }

        private void SubmitSucceed()
        {
            // Fires once only, because the callback is cleared after use and a later success
            // invokes nothing.
            SubmitCallback?.Invoke();
            SubmitCallback = null;
        }

        public Action SubmitCallback { get; set; }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (!_initialized)
            {
                _viewmodel.Initialize();
            }
            else
            {
                _viewmodel.ComputeFullGiftAsync();
            }

            _initialized = true;
            // The draft is unfrozen while visible and frozen again in OnDisappearing.
            _viewmodel.IsFreezeDraft = false;
        }

        protected override void OnDisappearing()
        {
            base.OnDisappearing();
            _viewmodel.IsFreezeDraft = true;
        }

        public Action<long> CancelOrderCallback
        {
            set => _viewmodel.CancelOrderCallback = value;
        }

        private async void HandleScrolled(object sender, ScrolledEventArgs e)
        {
            // Loads only when the bill info frame's top is within 100 units below the visible
            // bottom. Example: height 600, Y 2000, ScrollY 1350 gives 700 < 650 as false, so it
            // loads. At ScrollY 1200 it gives 700 < 800, so it returns.
            if (((ScrollView)sender).Height + 100 < FrameBillInfo.Y - e.ScrollY || loading)
            {
                return;
            }
            loading = true;
            await Task.Run(() =>
            {
                // Each trigger asks the view model for 10 more items on a background thread.
                _viewmodel.LoadItems(10);
            });
            loading = false;
        }

        /// <summary>
        /// The picker's option list, whose indexes match the bottom sheet's entries.
        /// </summary>
        static List<OrderItemType> PickItemTypes => OrderItemTypeExtension.NormalItemTypes;

        public static SubmitConfirmPage Edit(bool isLocal, long id, BusinessLineEnum businessLine, bool gobackOnCompleted = false, Action<long> invalidCallback = null, Action submitCallback = null)
        {
            var billConfig = new BillConfig
            {
                BillId = id,
                BusinessLine = businessLine
            };
            // Only BillId and BusinessLine are set, and the invalid callback is forwarded to the
            // view model as CancelOrderCallback.
            return new SubmitConfirmPage(isLocal, billConfig, false, gobackOnCompleted)
            {
                CancelOrderCallback = invalidCallback,
                SubmitCallback = submitCallback,
            };
        }

        public static SubmitConfirmPage New(bool isLocal, BusinessLineEnum businessLine, bool isSubsidiaryCustomer = false, bool gobackOnCompleted = false)
        {
            // The shared cart is emptied before a new order starts.
            CartService.Current.CleanAll();
            // New orders default to delivery type "DG" and bill type "101", dated today.
            var config = new BillConfig
            {
                OrderType = OrderTypeEnum.Order,
                BusinessLine = businessLine,
                BussinessLineId = (int)businessLine,
                IsSubsidiaryCustomer = isSubsidiaryCustomer,
                DeliveryType = "DG",
                DeliveryTypeName = "送货",
                BillType = "101",
                BillTypeName = "正常销售",
                BillTypeSubName = "正常销售",
                PurchaseDate = DateTime.Today,
            };
            return WithConfig(isLocal, config, gobackOnCompleted);
        }

        public static SubmitConfirmPage WithConfig(bool isLocal, BillConfig billConfig, bool gobackOnCompleted = false)
        {
            return new SubmitConfirmPage(isLocal, billConfig, false, gobackOnCompleted);
        }

        public static SubmitConfirmPage CopyOrder(bool isLocal, BillConfig billConfig, bool gobackOnCompleted = false)
        {
            return new SubmitConfirmPage(isLocal, billConfig, true, gobackOnCompleted);
        }

        async void ItemTypeClicked(object sender, EventArgs e)
        {
            if (sender is View view && view.BindingContext is SedoOrderItemViewModel itemViewModel)
            {
                // Preselects the current type, and IndexOf gives -1 when the type isn't in the
                // list.
                var index = PickItemTypes.IndexOf(itemViewModel.ExtItemType);
                var sAll = PickItemTypes.Select(type => type.GetDescription()).ToList();
                NavigationHelper.PushPopupAsync(new CommonBottomSheetPage("明细类型", sAll, (index) =>
                {
                    // Out-of-range picks are ignored and leave the item's type unchanged.
                    if (index < 0 || index >= PickItemTypes.Count)
                    {
                        return;
                    }
                    itemViewModel.ExtItemType = PickItemTypes[index];

                }, () =>
                {
                }, index));
            }
        }
    }
}
