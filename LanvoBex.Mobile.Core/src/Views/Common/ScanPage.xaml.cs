/*
 * Hosts a scan view and hands the scanned text back to the caller. The result handler first pops
 * this page off the navigation stack, then invokes OnResult only when the text is non-empty.
 */
using LanvoBex.Mobile.Core.Controls.Scan;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Services;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ScanPage : ContentPage
    {
        /// <summary>
        /// When this is null, scan results are dropped without notice.
        /// </summary>
        public Action<string> OnResult;
        
        
        public ScanPage()
        {
            InitializeComponent();
        }

        private async void ScanCodeView_OnOnResult(object sender, string e)
        {
            try
            {
               await NavigationHelper.PopPageAsync();
               if (!string.IsNullOrEmpty(e))
               {
                   OnResult?.Invoke(e);
               }
            }
            catch (Exception)
            {
            }
           
        }
    }
}
