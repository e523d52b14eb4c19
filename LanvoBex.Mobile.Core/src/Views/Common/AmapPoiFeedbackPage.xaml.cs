/*
 * Popup page that hands a caller-supplied async callback, taking two strings, to the view model it
 * reads from its BindingContext.
 */
using System;
using System.Threading.Tasks;
using LanvoBex.Mobile.Core.ViewModels.Common;
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AmapPoiFeedbackPage : PopupPage
    {
        public AmapPoiFeedbackPage(Func<string,string, Task> callback)
        {
            // Runs before the callback assignment below, which reads the view model from
            // BindingContext once the page's components are initialized.
            InitializeComponent();

          
            (BindingContext as AmapPoiFeedbackViewModel).Callback = callback;
        }
    }
}
