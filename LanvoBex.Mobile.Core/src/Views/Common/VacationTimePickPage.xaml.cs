/*
 * Popup page that passes the given integers to its view model and re-raises the model's chosen
 * TimeSpan as its own Selected event.
 */
using LanvoBex.Mobile.Core.ViewModels.Common;
using Rg.Plugins.Popup.Pages;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VacationTimePickPage: PopupPage
    {
        public event EventHandler<TimeSpan> Selected;


        public VacationTimePickPage(params int[] times)
        {
            InitializeComponent();

            // InitializeComponent must run first, since the XAML sets this BindingContext.
            var model = (VacationTimePickViewModel)BindingContext;
            model.Selected = time => 
            {
                // Raised with this page as sender.
                Selected?.Invoke(this, time);
            };

            model.AddItems(times);
        }
    }
}
