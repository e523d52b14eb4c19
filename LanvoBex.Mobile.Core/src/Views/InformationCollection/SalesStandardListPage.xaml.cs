/*
 * Shows a sales standard list: the constructor builds the view model from the transport args and
 * binds to it, and only the first appearance calls its Initialize.
 */
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views;
using LanvoBex.Mobile.Data.Models.Sfa;
using Xamarin.CommunityToolkit.Extensions;
using Xamarin.CommunityToolkit.ObjectModel;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.InformationCollection
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SalesStandardListPage : ContentPage
    {
        private readonly ViewModels.InformationCollection.SalesStandardListViewModel _viewmodel;
        private bool _initialized;

        public SalesStandardListPage(InformationCollectionTransportArgs args)
        {
            InitializeComponent();
           
            // The field holds the same instance the XAML binds to, so Initialize acts on the bound
            // view model.
            BindingContext = _viewmodel = new ViewModels.InformationCollection.SalesStandardListViewModel(args);
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (!_initialized)
            {
                _viewmodel.Initialize();
            }
            // Set after the first appearance, so later appearances skip Initialize.
            _initialized = true;
        }
    }
}
