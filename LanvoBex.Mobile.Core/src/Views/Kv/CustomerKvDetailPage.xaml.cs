/*
 * Builds a customer detail page bound to a view model created from the constructor arguments.
 * Whenever the view model reports a new CurrentVisitList, the visit section switches between an
 * empty placeholder and the visit list. Item templates for photos and visits are attached after
 * the XAML is loaded, and tapping a photo opens its source in a preview popup.
 */
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Kv;
using LanvoBex.Mobile.Core.Views.Base;
using System;
using System.ComponentModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Kv
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class CustomerKvDetailPage : BasePage
    {
        private CustomerKvDetailViewModel _viewModel;
        public CustomerKvDetailPage(long customerId, bool isCooperated, bool hasUnreadReply, string customerName,Action backCallback=null)
        {
            _viewModel = new CustomerKvDetailViewModel(customerId, isCooperated, hasUnreadReply, customerName);
            this.BindingContext = _viewModel;
            _viewModel.PropertyChanged += ViewModel_PropertyChanged;

            InitializeComponent();
            // Templates are set after InitializeComponent because PhotoLayout and VisitInfoLayout
            // exist only once the XAML is loaded.
            BindableLayout.SetItemTemplate(PhotoLayout, CreatePhotoItemTemplate());
            // The visit item template receives the visit layout and this page through
            // parentValues.
            BindableLayout.SetItemTemplate(VisitInfoLayout, new DataTemplate(new VisitInfoItemTemplate { parentValues = new object[] { VisitInfoLayout, this } }.LoadDataTemplate));

            if (backCallback!=null)
            {
                // The caller's callback runs when the view model raises DetailPagePoped; with no
                // callback, no handler is attached.
                _viewModel.DetailPagePoped += (sender, arg) =>
                {
                    backCallback?.Invoke();
                };
            }
        }

        public Action<long> ReplyReadedCallback
        {
            // Write-only; the value is handed straight to the view model.
            set { this._viewModel.CustomerReplyReadedCallback = value; }
        }

        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "CurrentVisitList":
                    ChangeLayoutVisit();
                    break;

            }
        }

        private void ChangeLayoutVisit()
        {
            // A null list and a list with zero visits both show VisitEmptyLayout.
            if (_viewModel.CurrentVisitList == null || _viewModel.CurrentVisitList.Count == 0)
            {
                // Content is reassigned only when it differs, so repeated notifications leave the
                // current view in place.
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



        //查看图片
        private async void ViewPhoto(object sender, EventArgs e)
        {
            // The sender is read as a CachedImage, and its Source is what the preview shows.
            await ImagePreviewPopup.Show((sender as CachedImage).Source);
        }
    } 
}
