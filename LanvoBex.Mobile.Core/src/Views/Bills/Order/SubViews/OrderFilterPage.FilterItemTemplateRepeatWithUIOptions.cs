/*
 * Sets up the order filter popup and builds the button template for its filter items. The
 * constructor loads the page's XAML and gathers button colors and sizes from application
 * resources. CreateFilterItemTemplate returns a DataTemplate whose buttons take their grid cell,
 * command and caption from each bound item, and switch background and text colors as that item's
 * IsSelect value changes.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Data.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Order.SubViews
{
	[XamlCompilation (XamlCompilationOptions.Compile)]
	public partial class OrderFilterPage : LayoutPopupPage
    {
        public OrderFilterPage()
        {
			InitializeComponent();

			// Each key must exist in App.Current.Resources or the lookup throws, and the casts
			// require the stored values to be a Color or a double.
			var uiOptions = new ContentUIOption()
			{ 
				BtnSelectBgColor = (Color)App.Current.Resources["PrimaryColor"],
				BtnSelectTextColor = Color.White,
				BtnBgColor = (Color)App.Current.Resources["NormalBgColor"],
				BtnTextColor = (Color)App.Current.Resources["TextColor666Gray"],
				BtnHeight = 32,
				BtnWidth = 180,
				BtnFontSize = (double)App.Current.Resources["TextSizeNormal"],
			};
		}

		private static DataTemplate CreateFilterItemTemplate()
		{
			// The factory runs once for each realized item, so every item gets its own button and
			// triggers.
			return new DataTemplate(() =>
			{
				var button = new Button()
				{
					Padding = new Thickness(0, 0),
					BackgroundColor = (Color)App.Current.Resources["NormalBgColor"],
					CornerRadius = 4,
					FontSize = (double)App.Current.Resources["TextSizeNormal"],
					HeightRequest = 32,
					TextColor = (Color)App.Current.Resources["TextColor666Gray"],
				};
				// Row and Column come from the bound item, so the host grid places each button at
				// that item's own coordinates.
				button.SetBinding(Grid.RowProperty, "Row");
				button.SetBinding(Grid.ColumnProperty, "Column");
				Grid.SetColumnSpan(button, 1);
				button.SetBinding(Button.CommandProperty, "ClickCommand");
				button.SetBinding(Button.TextProperty, "Text");

				// This trigger brings back the base colors set above, so a button that was
				// selected and then cleared looks normal again.
				var unselectedTrigger = new DataTrigger(typeof(Button))
				{
					Binding = new Binding("IsSelect"),
					Value = "False",
				};
				unselectedTrigger.Setters.Add(new Setter()
				{
					Property = VisualElement.BackgroundColorProperty,
					Value = App.Current.Resources["NormalBgColor"],
				});
				unselectedTrigger.Setters.Add(new Setter()
				{
					Property = Button.TextColorProperty,
					Value = App.Current.Resources["TextColor666Gray"],
				});
				button.Triggers.Add(unselectedTrigger);

				var selectedTrigger = new DataTrigger(typeof(Button))
				{
					Binding = new Binding("IsSelect"),
					Value = "True",
				};
				selectedTrigger.Setters.Add(new Setter()
				{
					Property = VisualElement.BackgroundColorProperty,
					Value = App.Current.Resources["ButtonSelectBgColor"],
				});
				selectedTrigger.Setters.Add(new Setter()
				{
					Property = Button.TextColorProperty,
					Value = App.Current.Resources["PrimaryColor"],
				});
				button.Triggers.Add(selectedTrigger);

				return button;
			});
		}
    }
}
