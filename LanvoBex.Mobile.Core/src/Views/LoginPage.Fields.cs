using System;
using LanvoBex.Mobile.Core.Controls;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views
{
    /// <summary>
    /// The named views InitializeComponent builds, and the page's load and unload handlers, which
    /// tell the view model that the page was created or left.
    /// </summary>
    public partial class LoginPage
    {
        private ScrollView ScrollView;
        private BorderlessEntry UsernameEntry;
        private BorderlessEntry PasswordEntry;
        private CustomFrame LoginButton;
        private ImageButton BackButton;

        /// <summary>
        /// The login page with or without its back button (hidden by default): shown over the
        /// main tabs it leads back to them.
        /// </summary>
        public LoginPage(bool showBackButton) : this()
        {
            BackButton.IsVisible = showBackButton;
        }

        private void HandlePageLoaded(object sender, EventArgs e)
        {
            (BindingContext as ViewModelBase)?.OnPageCreated();
        }

        private void HandlePageUnloaded(object sender, EventArgs e)
        {
            (BindingContext as ViewModelBase)?.OnPageDestroy();
        }
    }
}
