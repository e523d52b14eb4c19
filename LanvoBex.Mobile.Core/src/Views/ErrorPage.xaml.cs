/*
 * Shows an exception's message on a page and kills the current process when the quit button is
 * clicked.
 */
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Localizations;
using System.Diagnostics;

namespace LanvoBex.Mobile.Core.Views
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ErrorPage : ContentPage
    {
        public ErrorPage(Exception exception)
        {
            InitializeComponent();
            // Fixed text is shown when the exception or its message is null.
            ErrorMessageLabel.Text = exception?.Message ?? "益分销应用发生了一个未知错误";
        }

        void QuitButtonClicked(object sender, EventArgs args)
        {
            Process.GetCurrentProcess().Kill();
        }
    }
}
