/*
 * Defines a filter popup page and builds a Button template for its filter items. Each button takes
 * its grid position and text from its item, and sends that item to the page view model's
 * FilterButtonClickCommand. Triggers on the item's IsSelect value swap the button's colors. Colors
 * and font size are looked up in the page's resources first, then in the application's.
 */
using LanvoBex.Mobile.Core.Controls;
using Rg.Plugins.Popup.Pages;


using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Customer
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CustomerKvFilterPage : LayoutPopupPage
	{
		public CustomerKvFilterPage()
		{
			// Loads the XAML, which fills Resources and the named elements that FindResource and
			// FindByName look up later.
			InitializeComponent();
		}

		private DataTemplate CreateFilterButtonTemplate()
		{
			// The factory runs once per created button, and each button's binding context is its
			// item.
			return new DataTemplate(() =>
			{
				var button = new Button();

				button.SetBinding(Grid.RowProperty, new Binding("Row"));
				button.SetBinding(Grid.ColumnProperty, new Binding("Column"));
				button.SetValue(Grid.ColumnSpanProperty, 1);
				button.BackgroundColor = (Color)FindResource("NormalBgColor");
				button.FontSize = (double)FindResource("TextSizeNormal");
				button.TextColor = (Color)FindResource("TextColor666Gray");
				// FindByName runs each time a button is built, so the element named viewModel must
				// exist by then.
				button.SetBinding(Button.CommandProperty, new Binding("FilterButtonClickCommand", source: FindByName("viewModel")));
				// The dot path passes the whole item as the command parameter.
				button.SetBinding(Button.CommandParameterProperty, new Binding("."));
				button.CornerRadius = 4;
				button.HeightRequest = 32d;
				button.Padding = new Thickness(0d, 0d);
				button.SetBinding(Button.TextProperty, new Binding("Text"));

				// Each state has its own trigger, so the colors switch back when IsSelect changes.
				var normalBackground = new DataTrigger(typeof(Button)) { Binding = new Binding("IsSelect"), Value = "False" };
				normalBackground.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("NormalBgColor") });
				button.Triggers.Add(normalBackground);

				var selectedBackground = new DataTrigger(typeof(Button)) { Binding = new Binding("IsSelect"), Value = "True" };
				selectedBackground.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("ButtonSelectBgColor") });
				button.Triggers.Add(selectedBackground);

				var normalText = new DataTrigger(typeof(Button)) { Binding = new Binding("IsSelect"), Value = "False" };
				normalText.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = FindResource("TextColor666Gray") });
				button.Triggers.Add(normalText);

				var selectedText = new DataTrigger(typeof(Button)) { Binding = new Binding("IsSelect"), Value = "True" };
				selectedText.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = FindResource("PrimaryColor") });
				button.Triggers.Add(selectedText);

				return button;
			});
		}

		private object FindResource(string key)
		{
			// A page-level resource wins over an application one with the same key.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value;
			return Application.Current.Resources[key];
		}
	}
}
