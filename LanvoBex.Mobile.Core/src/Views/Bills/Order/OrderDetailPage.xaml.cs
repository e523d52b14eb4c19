/*
 * Builds the order detail screen for one order, local or not, by creating and binding its view
 * model, optionally running a caller's callback when that view model raises DetailPagePoped, and
 * calling the view model's CancelActivities once the page unloads.
 */
using System;
using LanvoBex.Mobile.Core.ViewModels.Bills.Common;
using LanvoBex.Mobile.Core.ViewModels.Bills.Order;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
namespace LanvoBex.Mobile.Core.Views.Bills.Order
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class OrderDetailPage : ContentPage
    {
        public OrderDetailPage(bool isLocal, long orderId, Action backCallback = null)
        {
            InitializeComponent();


            var viewModel = new OrderDetailViewModel(isLocal, orderId);
            BindingContext = viewModel;

            // With no callback the handler is never attached, so DetailPagePoped reaches no
            // caller.
            if (backCallback != null)
            {
                viewModel.DetailPagePoped += (sender, arg) =>
                {
                    backCallback.Invoke();
                };
            }

            // LifecycleEffect reports when the page leaves the visual tree (it is closed), which
            // releases the view model's upload subscription.
            var effect = new LifecycleEffect();
            effect.Unloaded += (sender, arg) => viewModel.CancelActivities();
            Effects.Add(effect);
        }
    }
}
