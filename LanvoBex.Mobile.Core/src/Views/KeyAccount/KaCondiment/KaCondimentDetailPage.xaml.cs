/*
 * Builds a detail page for a key-account customer: the constructor creates its view model from the
 * arguments, binds to it and attaches item templates for the photo, product and visit layouts.
 * When the view model reports a new CurrentVisitList, the visit area switches between an empty
 * placeholder and the visit list. Tapping a photo opens a preview popup of that image.
 */
using System;
using System.ComponentModel;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.KeyAccount.KaCondiment;
using LanvoBex.Mobile.Data.Models.Kv;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.KeyAccount.KaCondiment
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class KaCondimentDetailPage : LanvoBex.Mobile.Core.Views.Base.BasePage
    {
        KaCondimentDetailViewModel _viewModel;

        public KaCondimentDetailPage(KaCustomerType customerType, long customerId, bool isCooperated, bool hasUnreadReply, string customerName, Action backCallback = null)
        {
            _viewModel = new KaCondimentDetailViewModel(customerType, customerId, isCooperated, hasUnreadReply, customerName);
            BindingContext = _viewModel;
            _viewModel.PropertyChanged += ViewModel_PropertyChanged;

            InitializeComponent();
            // Templates are set after InitializeComponent because the named layouts are assigned
            // only there.
            BindableLayout.SetItemTemplate(PhotoLayout, CreateProductPhotoTemplate());
            BindableLayout.SetItemTemplate(TabProductCollage, LoadDataTemplate());
            BindableLayout.SetItemTemplate(VisitInfoLayout, new DataTemplate(new VisitInfoItemTemplate { parentValues = new object[] { VisitInfoLayout, this } }.LoadDataTemplate));

            if (backCallback != null)
            {
                // The callback runs each time the view model raises DetailPagePoped; without one,
                // no handler is attached.
                _viewModel.DetailPagePoped += (object sender, EventArgs arg) => backCallback();
            }
        }

        /// <summary>
        /// Write-only and passed straight through to the view model.
        /// </summary>
        public Action<long> ReplyReadedCallback { set => _viewModel.CustomerReplyReadedCallback = value; }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (string.Equals(e.PropertyName, nameof(_viewModel.CurrentVisitList)))
            {
                ChangeLayoutVisit();
            }
        }

        private void ChangeLayoutVisit()
        {
            if (_viewModel.CurrentVisitList == null || _viewModel.CurrentVisitList.Count == 0)
            {
                // Comparing first skips reassigning content that is already shown, for both the
                // empty and filled cases.
                if (Layout_Visit.Content != VisitEmptyLayout)
                {
                    Layout_Visit.Content = VisitEmptyLayout;
                }
            }
            else
            {
                if (Layout_Visit.Content != VisitInfoLayout)
                {
                    Layout_Visit.Content = VisitInfoLayout;
                }
            }
        }

        private async void ViewPhoto(object sender, EventArgs e)
        {

            // Expects the tapped sender to be a CachedImage and passes its source to the popup.
            await ImagePreviewPopup.Show((sender as FFImageLoading.Forms.CachedImage).Source);
        }
    }
}
