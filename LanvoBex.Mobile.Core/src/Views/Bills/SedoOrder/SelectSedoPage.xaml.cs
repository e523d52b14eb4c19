/*
 * Shows sedo order items for one customer and business line so that one can be picked. The
 * caller's filters go straight to the view model's Init. A tapped item is passed to a callback
 * supplied by the caller, and then the page closes itself. ReturnPickPage builds this page limited
 * to the GoOut status.
 */
namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    using LanvoBex.Mobile.Core.Controls;
    using LanvoBex.Mobile.Core.Helpers;
    using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
    using LanvoBex.Mobile.Core.Views.Base;
    using LanvoBex.Mobile.Data.Enums;
    using LanvoBex.Mobile.Data.Models.Sedo;
    using LanvoBex.Mobile.Data.Request.PersonOrder;
    using System;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SelectSedoPage : BasePage
    {
        public SelectSedoPage(long? customerId, BusinessLineEnum businessLine, SedoBillTypeSubId[] billTypeSubId, SedoStatus[] status)
        {
            InitializeComponent();
            viewModel.Init(customerId, businessLine, billTypeSubId, status);
        }

        /// <summary>
        /// Optional. When it is null, tapping an item only closes the page.
        /// </summary>
        public Action<SedoOrderItemDto> ResultCallback { get; set; }

        public static SelectSedoPage ReturnPickPage(long? customerId, BusinessLineEnum businessLine, SedoBillTypeSubId[] billTypeSubId, Action<SedoOrderItemDto> resultCallback = null)
        {
            return new SelectSedoPage(customerId, businessLine, billTypeSubId, new SedoStatus[] { SedoStatus.GoOut })
            {
                ResultCallback = resultCallback
            };
        }

        void ItemClicked(object sender, EventArgs e)
        {
            // Only taps on a View whose binding context is a SedoOrderItemDto are handled. Other
            // senders are ignored.
            if (sender is View view && view.BindingContext is SedoOrderItemDto item)
            {
                ResultCallback?.Invoke(item);
                // The callback runs before the pop, so the caller receives the item while the page
                // is still open.
                NavigationHelper.PopPageAsync();
            }
        }

        private sealed partial class OrderItemTemplate
        {
            internal SelectSedoPage root;

            /// <summary>
            /// The photo of one product in an order card.
            /// </summary>
            private sealed class ProductItemTemplate
            {
                internal SelectSedoPage root;

                /// <summary>
                /// Each product photo gets its template from the page's LoadSedoImageTemplate,
                /// reached through root.
                /// </summary>
                internal object LoadDataTemplate() => root.LoadSedoImageTemplate();
            }
        }

        void FilterClicked(object sender, EventArgs e)
        {
            // Each tap flips the view model's filter flag, so taps alternate between opening and
            // closing.
            viewModel.IsFilterOpen = !viewModel.IsFilterOpen;
        }
    }
}
