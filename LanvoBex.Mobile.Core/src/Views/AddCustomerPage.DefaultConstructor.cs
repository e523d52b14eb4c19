/*
 * Supplies a parameterless constructor that builds the page's XAML-defined layout and does nothing
 * else.
 */
using System.Reactive.Linq;
using System.Reactive.Subjects;
using Acr.UserDialogs;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels;
using Rg.Plugins.Popup.Services;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views
{
    public partial class AddCustomerPage : ContentPage
    {
        public AddCustomerPage()
        {
            // Named XAML elements stay null until this call has built the layout.
            this.InitializeComponent();
        }
    }
}
