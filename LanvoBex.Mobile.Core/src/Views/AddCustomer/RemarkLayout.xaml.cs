/*
 * Defines a reusable view for customer remarks that exposes a bindable Tip string and builds its
 * compiled XAML content in the constructor.
 */
using Xamarin.Forms;
using        Xamarin.Forms.Xaml;

using LanvoBex.Mobile.Core.Controls;

using LanvoBex.Mobile.Core.ViewModels;
namespace LanvoBex.Mobile.Core.Views.AddCustomer
{	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class RemarkLayout : ContentView
	{
        /// <summary>
        /// Tip shows the localized customer-remarks text until a binding or setter replaces it.
        /// </summary>
        public static readonly BindableProperty TipProperty = BindableProperty.Create(nameof(Tip), typeof(string), typeof(RemarkLayout), Localizations.Resource.Customer_Remarks);
        public string Tip
        {
            get => (string)GetValue(TipProperty);
            set => SetValue(TipProperty, value);
        }
        public RemarkLayout()
		{
            InitializeComponent();
		}
	}
}
