/*
 * Builds the popup's list item templates in code. One template is a plain tappable label. The
 * other is a grid that pairs that label with a hook icon, shown while the item is selected. Both
 * templates bind to each item's Name, Selected and SelectCommand, so item objects need those
 * members. Styles are looked up by key in the page's resources first, then in the application's.
 */
#pragma warning disable RECS0144 // Class or struct is partially initialized

using Xamarin.Forms;
using Xamarin.Forms.Shapes;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Controls;

namespace LanvoBex.Mobile.Core.Views.Customer
{
	public partial class CustomerClientFilterPage : LayoutPopupPage
	{
		#region Attributes

		public static readonly BindableProperty CancelCommandProperty =
		   BindableProperty.Create("CancelCommand", typeof(System.Windows.Input.ICommand), typeof(CustomerClientFilterPage), null);
		#endregion

		#region Templates
		private DataTemplate CreateItemTemplate()
		{
			return new DataTemplate(() =>
			{
				var label = CreateItemLabel(true);
				return label;
			});
		}

		private DataTemplate CreateCheckedItemTemplate()
		{
			return new DataTemplate(() =>
			{
				var grid = new Grid { Padding = new Thickness(0, 13) };
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
				// The fixed 15-unit column holds the 14x14 hook icon, and the star column gives
				// the label the remaining width.
				grid.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(15) });

				// The label gets no padding here because the grid already adds 13 units above and
				// below.
				grid.Children.Add(CreateItemLabel(false));

				var hook = new Image
				{
					VerticalOptions = LayoutOptions.CenterAndExpand,
					Source = "ICON_HOOK",
					HeightRequest = 14,
					WidthRequest = 14,
					Aspect = Aspect.AspectFit
				};
				Grid.SetColumn(hook, 1);
				hook.SetBinding(VisualElement.IsVisibleProperty, "Selected");
				grid.Children.Add(hook);

				return grid;
			});
		}

		private Label CreateItemLabel(bool withPadding)
		{
			var label = new Label();
			label.SetBinding(Label.TextProperty, "Name");
			label.Style = FindStyle("ItemLabelStyle");
			if (withPadding)
				label.Padding = new Thickness(0, 13);

			// While Selected matches "True", this trigger replaces ItemLabelStyle with the
			// selected style. The style reverts when the trigger no longer matches.
			var selectedTrigger = new DataTrigger(typeof(Label))
			{
				Binding = new Binding("Selected"),
				Value = "True"
			};
			selectedTrigger.Setters.Add(new Setter
			{
				Property = VisualElement.StyleProperty,
				Value = FindStyle("ItemLabelSelectedStyle")
			});
			label.Triggers.Add(selectedTrigger);

			var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
			// A single tap runs the SelectCommand of the item bound to this label.
			tap.SetBinding(TapGestureRecognizer.CommandProperty, "SelectCommand");
			label.GestureRecognizers.Add(tap);

			return label;
		}

		private Style FindStyle(string key)
		{
			// Page resources are checked first, so a page-level key overrides the
			// application-level one. A value that is not a Style gives null.
			if (Resources != null && Resources.TryGetValue(key, out var value))
				return value as Style;

			if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
				return value as Style;

			// The key was found in neither dictionary.
			return null;
		}
		#endregion
	}
}
#pragma warning restore RECS0144 // Class or struct is partially initialized
