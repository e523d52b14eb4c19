/*
 * Popup page for adding verification photos: the constructor fills its view model with the
 * customer name, coordinates and verify type, then computes a distance; photo keys the view model
 * submits land in Photos.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class AmapVerifyPhotoPage : Rg.Plugins.Popup.Pages.PopupPage
    {
        /// <summary>
        /// Stays null until the view model invokes SubmitCallback.
        /// </summary>
        public List<string> Photos { get; set; }

        public AmapVerifyPhotoPage(string customerName, double latitude, double longitude, string verifyType)
        {
            InitializeComponent();

            // Only "not_found" and "not_serve" get a title; any other verify type leaves it empty.
            var title = verifyType == "not_found" ? "添加环境照" : (verifyType == "not_serve" ? "添加门头照" : string.Empty);
            this.Title = title;

            // BindingContext must already hold an AmapVerifyPhotoViewModel here, or this cast
            // throws.
            var bindingContext = (AmapVerifyPhotoViewModel)BindingContext;

            bindingContext.VerifyType = verifyType;
            bindingContext.CustomerName = customerName;
            bindingContext.Latitude = latitude;
            bindingContext.Longitude = longitude;
            // Runs after Latitude and Longitude are assigned.
            bindingContext.CalculateDistance();
            bindingContext.SubmitCallback = new System.Action<List<string>>(keys => Photos = keys);
        }

        protected override void OnDisappearing()
        {
            ((AmapVerifyPhotoViewModel)BindingContext).Dispose();
            base.OnDisappearing();
        }
    }
}
