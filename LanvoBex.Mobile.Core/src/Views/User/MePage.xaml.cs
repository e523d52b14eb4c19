/*
 * Shows a badge with the number of records waiting for upload and keeps it current. The count is
 * reloaded when the view is built, whenever SyncLite raises an upload, clear or removal event, and
 * through a callback handed to the bound MeViewModel. If the binding context arrives as a
 * MainViewModel, the view swaps in that model's MeViewModel.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.DataSync;
using LanvoBex.Mobile.Core.DataSync.Clear;
using LanvoBex.Mobile.Core.DataSync.Costant;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.ViewModels.User;
using LanvoBex.Mobile.DataSync.Lite;
using LanvoBex.Mobile.Service.Interfaces;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.User
{
    
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MePage : ContentView
    {
        private MeViewModel _meViewModel;

        public MePage()
        {
            InitializeComponent();
            RefreshUploadCountAsync();
            
            // Each of these sync events can change the pending count, so each one triggers a
            // reload.
            SyncLite.Instance.AddEvent<UploadAction>(action =>
            {
                RefreshUploadCountAsync();
            });
            SyncLite.Instance.AddEvent<DataClearAction>(_ =>
            {
                RefreshUploadCountAsync();
            });
            SyncLite.Instance.AddEvent<DataRemovedAction>(_ =>
            {
                RefreshUploadCountAsync();
            });
        }

        protected override void OnBindingContextChanged()
        {
            base.OnBindingContextChanged();
            _meViewModel = BindingContext as MeViewModel;
            if (_meViewModel != null)
            {
                _meViewModel.RefreshedCallback = RefreshUploadCountAsync;
            }
            // Assigning BindingContext here runs this override again, and the second pass finds
            // the MeViewModel and sets up its callback.
            if (BindingContext is MainViewModel mainViewModel)
            {
                BindingContext = mainViewModel.MeViewModel;
                return;
            }
        }

        private async Task RefreshUploadCountAsync()
        {
            int count = await DependencyService.Get<IDataUploadService>().QueryAllBeUploadCountAsync()
                .IgnoreExceptionAsync(true);
            // The awaited query may finish off the UI thread, so the badge is updated through the
            // main thread.
            Device.BeginInvokeOnMainThread(() =>
            {
                // For example, a count of 0 hides the badge, and a count of 3 shows it with the
                // text "3".
                AvatarView.IsVisible = count > 0;
                AvatarView.Text = count.ToString();
            });
        }

        private void OnUploadItemTapped(object sender, EventArgs e)
        {
            _meViewModel.GotoUploadDataCommand.Execute(null);
        }
    }
}
