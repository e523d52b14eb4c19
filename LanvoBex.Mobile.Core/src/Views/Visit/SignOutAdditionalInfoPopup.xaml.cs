/*
 * Popup that hands the text of edTodo to a caller-supplied callback on sign-out, or closes without
 * calling it on cancel.
 */
using LanvoBex.Mobile.Core.Helpers;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Visit
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SignOutAdditionalInfoPopup : PopupPage
    {
        private readonly Action<string> callback;

        public SignOutAdditionalInfoPopup(Action<string> callback)
        {
            this.callback = callback;
            InitializeComponent();
        }

        private async void Button_Cancel_Clicked(object sender, EventArgs e)
        {
            // Cancel never invokes the callback, so the caller receives no text.
            await NavigationHelper.PopPopupAsync(true);
        }

        private async void Button_SignOut_Clicked(object sender, EventArgs e)
        {
            // A null callback makes this handler do nothing.
            callback?.Invoke(edTodo.Text);
        }
    }
}
