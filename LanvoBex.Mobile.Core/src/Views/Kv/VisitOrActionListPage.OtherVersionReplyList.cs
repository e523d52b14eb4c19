/*
 * Shows a list of replies and relays user actions to the rest of the app. The constructor fills
 * the list and hooks up the handlers. Appearing caches the BindingContext as the view model, so
 * tap handling works only after the page has appeared. The select button sends two MessagingCenter
 * notices.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.KeyAccount;
using LanvoBex.Mobile.Core.Views.Base;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Kv
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VisitOrActionListPage : ContentPage
    {
        VisitOrActionBaseViewModel viewModel;
        public VisitOrActionListPage()
        {
            InitializeComponent();
            this.Appearing += VisitOrActionListPage_Appearing;
            SelectButton.Clicked += SelectButton_Clicked;
            // With a count of 1, FillData produces exactly one reply.
            listView.ItemsSource = FillData(1);
        }

        private void SelectButton_Clicked(object sender, EventArgs e)
        {
            MessagingCenter.Send(this, NoticeIDConsts.HideCover);
            MessagingCenter.Send(new VisitorAndActionSearchData() { PageType = PageType.RecordPageType, IsAppear = false }, NoticeIDConsts.CloseCoverOtherPage);
        }

        private void VisitOrActionListPage_Appearing(object sender, EventArgs e)
        {
            // The explicit cast throws if the BindingContext is some other type.
            viewModel = (VisitOrActionBaseViewModel)this.BindingContext;
        }

        void TapGestureRecognizer_Tapped(System.Object sender, System.EventArgs e)
        {
            // The tap parameter must be a VisitOrActionReply, or the cast throws.
            viewModel.ReplySomeoneCommand.Execute((VisitOrActionReply)((TappedEventArgs)e).Parameter);
        }
        ObservableRangeCollection<VisitOrActionReply> FillData(int count)
        {
            var data = new ObservableRangeCollection<VisitOrActionReply>();
            for (int i = 0; i < count; i++)
            {
                // Content, sender and recipient all use the same TextConfig.Reply pattern with
                // index i, so the first item gets 0.
                var reply = new VisitOrActionReply() { ReplyContent = string.Format(TextConfig.Reply, i), ReplyFrom = string.Format(TextConfig.Reply, i), ReplyTo = string.Format(TextConfig.Reply, i), ReplyTime =DateTime.Now };
                data.Add(reply);
            }
            return data;
        }
    }
}
