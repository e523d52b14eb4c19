/*
 * Half a second after editing begins, the customer detail page's scroll view animates to the end
 * of its content.
 */
namespace LanvoBex.Mobile.Core.Views
{
    using LanvoBex.Mobile.Common;
    using LanvoBex.Mobile.Core.ViewModels;
    using LanvoBex.Mobile.Service;
    using LanvoBex.Mobile.Stores;
    using Rg.Plugins.Popup.Services;
    using System;
    using System.Reactive.Linq;
    using System.Threading.Tasks;
    using Xamarin.Essentials;
    using Xamarin.Forms;
    using Xamarin.Forms.Xaml;

    using LanvoBex.Mobile.Core.Views.Base;

    public partial class CustomerDetailPage : BasePage
    {
        /// <summary>
        /// Returns void as an event handler, so whatever raises the event does not wait for the
        /// delay or the scroll.
        /// </summary>
        async void Handle_Editing_Begun(object sender, System.EventArgs e)
        {
            // Scroll Down
            await Task.Delay(500);
            // Aiming at the scroll view's own Content with ScrollToPosition.End brings the bottom
            // of all content into view.
            await _scrollView.ScrollToAsync(this._scrollView.Content, ScrollToPosition.End, true);
        }
    }
}
