using System;
using LanvoBex.Mobile.Common.Log;
using LanvoBex.Mobile.Core.Localization;
using LanvoBex.Mobile.Core.ViewModels.Activities;
using LanvoBex.Mobile.Data.Enums;
using LanvoBex.Mobile.Data.Response.Activities;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Activities
{
    [EventTrack("ActivityCheckPage")]
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ActivityCheckPage : ContentPage, IDisposable
    {
        public ActivityCheckPage()
        {
            // Builds the compiled XAML tree, so it must run before anything touches the page's
            // elements.
            InitializeComponent();
        }
        
        /// <summary>
        /// Disposes the view model only when the binding context is an ActivityCheckViewModel; any
        /// other or null context leaves nothing disposed.
        /// </summary>
        public void Dispose()
        {
            (BindingContext as ActivityCheckViewModel)?.Dispose();
        }
    }
}
