/*
 * Popup page that reads its view model from the XAML binding context and, when the view model
 * submits, copies the chosen verify type and any non-blank reason onto itself for callers.
 */
using Rg.Plugins.Popup.Pages;
using System;
using System.Collections.Generic;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AmapVerifyDialog : PopupPage
    {
        private readonly AmapVerifyViewModel _viewmodel;
        public Dictionary<string, object> Additions { get; } = new Dictionary<string, object>();
        public AmapVerifyDialog()
        {
            InitializeComponent();
            // The cast throws InvalidCastException if the XAML-set binding context is another
            // type.
            _viewmodel = (AmapVerifyViewModel)this.BindingContext;
            _viewmodel.OnSubmit = () =>
            {
                this.VerifyType = _viewmodel.VerifyType;
                // A blank reason is skipped, leaving any earlier entry in place.
                if (!string.IsNullOrWhiteSpace(_viewmodel.NotServeReason))
                {
                    Additions["NotServeReason"] = _viewmodel.NotServeReason;
                }
            };
        }
        public string VerifyType { get; private set; }
        public AmapVerifyViewModel Viewmodel => _viewmodel;

        /// <summary>
        /// Write-only; the view model stores the distance provider.
        /// </summary>
        public Func<double> DistanceFromCurrentLocation { set => _viewmodel.DistanceFromCurrentLocation = value; }
    }
}
