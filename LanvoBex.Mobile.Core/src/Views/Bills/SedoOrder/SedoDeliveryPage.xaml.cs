using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    /// <summary>
    /// The deliveries of one pick-up bill, loaded when the page is shown.
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SedoDeliveryPage : ContentPage
    {
        private readonly SedoDeliveryViewModel _viewModel;

        public SedoDeliveryPage(long sedoId)
        {
            InitializeComponent();
            BindingContext = _viewModel = new SedoDeliveryViewModel { SedoId = sedoId };
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            if (_viewModel.Items.Count == 0)
            {
                _viewModel.LoadCommand.Execute(null);
            }
        }
    }
}
