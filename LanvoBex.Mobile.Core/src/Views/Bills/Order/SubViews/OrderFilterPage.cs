/*
 * Builds a filter option button for the popup that takes its grid row and column, text and command
 * from bindings on its data item. Data triggers on the item's IsSelect value switch the button
 * between normal and selected colours. Colours and font size come from the page's resources first,
 * then the application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.Order.SubViews
{
	public partial class OrderFilterPage : global::LanvoBex.Mobile.Core.Controls.LayoutPopupPage
	{
		private object CreateFilterOptionButton()
		{
			var button = new Button();
			button.SetBinding(Grid.RowProperty, "Row");
			button.SetBinding(Grid.ColumnProperty, "Column");
			button.Padding = new Thickness(0d, 0d);
			button.BackgroundColor = (Color)GetFilterResource("NormalBgColor");
			button.SetBinding(Button.CommandProperty, "ClickCommand");
			button.CornerRadius = 4;
			button.FontSize = (double)GetFilterResource("TextSizeNormal");
			button.HeightRequest = 32d;
			button.SetBinding(Button.TextProperty, "Text");
			button.TextColor = (Color)GetFilterResource("TextColor666Gray");

			// Each selection state has one trigger for the background and one for the text colour,
			// so both change together when IsSelect flips.
			button.Triggers.Add(CreateSelectionTrigger("False", VisualElement.BackgroundColorProperty, "NormalBgColor"));
			button.Triggers.Add(CreateSelectionTrigger("True", VisualElement.BackgroundColorProperty, "ButtonSelectBgColor"));
			button.Triggers.Add(CreateSelectionTrigger("False", Button.TextColorProperty, "TextColor666Gray"));
			button.Triggers.Add(CreateSelectionTrigger("True", Button.TextColorProperty, "PrimaryColor"));

			return button;
		}

		private DataTrigger CreateSelectionTrigger(string selectedValue, BindableProperty property, string resourceKey)
		{
			var trigger = new DataTrigger(typeof(Button))
			{
				Binding = new Binding("IsSelect"),
				Value = selectedValue
			};
			trigger.Setters.Add(new Setter
			{
				Property = property,
				Value = GetFilterResource(resourceKey)
			});
			return trigger;
		}

		private object GetFilterResource(string key)
		{
			if (Resources != null && Resources.TryGetValue(key, out var value))
			{
				return value;
			}
			// A key missing from the page's resources falls back to the application-wide
			// dictionary.
			return Application.Current.Resources[key];
		}
	}
}
