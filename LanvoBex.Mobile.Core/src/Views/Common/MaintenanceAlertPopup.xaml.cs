/*
 * Shows a popup page holding a description text; its button handler asks the platform service
 * resolved through DependencyService to exit the app.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Services;

namespace LanvoBex.Mobile.Core.Views.Common
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class MaintenanceAlertPopup : PopupPage
    {
        /// <summary>
        /// Bindable so the page's XAML can bind to the text; it defaults to an empty string and
        /// binds two-way.
        /// </summary>
        public static readonly BindableProperty DescriptionProperty = BindableProperty.Create(
            propertyName: "Description",
            returnType: typeof(string),
            declaringType: typeof(MaintenanceNoticePopup),
            defaultValue: string.Empty,
            defaultBindingMode: BindingMode.TwoWay);

        public MaintenanceAlertPopup(string description)
        {
            InitializeComponent();
            // A null argument is stored as null; the empty default applies only while the property
            // is unset.
            Description = description;
        }

        public string Description
        {
            get => (string)GetValue(DescriptionProperty);
            set => SetValue(DescriptionProperty, value);
        }

        void HandleButtonClicked(object sender, System.EventArgs e)
        {
            // The button closes the app directly, with no confirmation and no return to the
            // previous page.
            DependencyService.Get<IPlatformService>().ExitApp();
        }
    }
}
