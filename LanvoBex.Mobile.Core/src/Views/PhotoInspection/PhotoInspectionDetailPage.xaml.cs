/*
 * Shows one photo inspection record. The constructor passes the ids to the view model that the
 * XAML supplies as binding context, the view model is initialized when the page appears, and
 * tapped images open in a preview popup.
 */
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.PhotoInspection;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.PhotoInspection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PhotoInspectionDetailPage : ContentPage
    {
        private readonly PhotoInspectionDetailViewModel _viewmodel;

        public PhotoInspectionDetailPage(long id, long billTypeId, long customerId)
        {
            InitializeComponent();
            // The view model comes from the XAML, so it exists only after InitializeComponent. A
            // different type makes this cast throw.
            _viewmodel = (PhotoInspectionDetailViewModel) BindingContext;
            _viewmodel.Id = id;
            _viewmodel.BillTypeId = billTypeId;
            _viewmodel.CustomerId = customerId;
        }
        protected override void OnAppearing()
        {
            base.OnAppearing();
            // Runs on every appearance, not only the first, using the ids set in the constructor.
            _viewmodel.Initialize();
        }
        private async void HandleImageTappedEvent(object sender, EventArgs e)
        {
            // Senders that are neither CachedImage nor Image are ignored.
            if (sender is CachedImage imageCached)
            {
                await ImagePreviewPopup.Show(imageCached.Source);
            }
            else if (sender is Image image)
            {
                await ImagePreviewPopup.Show(image.Source);
            }
        }
    }
}
