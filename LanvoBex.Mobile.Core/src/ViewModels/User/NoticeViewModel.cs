/*
 * Hosts a notice list and an inbox list on one page and starts loading both when the page is
 * created.
 */
using LanvoBex.Mobile.Core.Views;
using Refit;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.ViewModels.User
{
    public class NoticeViewModel : ViewModelBase
    {
        public NoticeViewModel()
        {
        }

        public NoticeListViewModel NoticeListViewModel { get; } = new NoticeListViewModel();

        public InboxListViewModel InboxListViewModel { get; } = new InboxListViewModel();

        public override void OnPageCreated()
        {
            base.OnPageCreated();

            // Neither task is awaited, so both loads run at the same time and the method returns
            // before either finishes.
            NoticeListViewModel.InitializeAsync();
            InboxListViewModel.RefreshAsync();
        }
    }
}
