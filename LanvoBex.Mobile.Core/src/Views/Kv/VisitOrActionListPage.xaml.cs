/*
 * Code-behind for a page listing a customer's visit and activity records, whose view model is
 * given the page's list control, and where a tapped cached image opens in a preview popup.
 */
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Data.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Kv
{
    /// <summary>
    /// 活动 表List
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VisitOrActionListPage : ContentPage
    {
        public VisitOrActionListPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The visit and activity records of one customer, paged through the list.
        /// </summary>
        public VisitOrActionListPage(long customerId) : this()
        {
            // Chaining to this() runs InitializeComponent first, so the XAML-named listV already
            // exists when the view model receives it.
            BindingContext = new VisitOrActionListViewModel(customerId, listV);
        }

        private async void ViewPhoto(object sender, System.EventArgs e)
        {
            // The handler expects a CachedImage as sender and passes its current Source unchanged
            // to the popup.
            await ImagePreviewPopup.Show((sender as FFImageLoading.Forms.CachedImage).Source);
        }
    }
}
