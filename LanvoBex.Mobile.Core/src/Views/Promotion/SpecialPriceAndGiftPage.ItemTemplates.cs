/*
 * Builds the Xamarin.Forms item templates for the special-price-and-gift page: activity name tabs,
 * time slots, and special-price and gift product rows. Each Load method creates its template and
 * instantiates one view from it, so every call returns a new, unshared view. Activity and time
 * items report taps through commands and take the tapped item as the parameter. The two product
 * templates differ only in theme color.
 */
using LanvoBex.Mobile.Core.Views.Promotion.SubViews;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Promotion
{
	public partial class SpecialPriceAndGiftPage
	{
		private SpecialPriceAndGiftPage pageRef;

		/// <summary>
		/// CreateContent runs the template's factory lambda, so every call builds a new layout with
		/// fresh bindings.
		/// </summary>
		private object LoadActivityTemplate() => CreateActivityItemTemplate().CreateContent();

		private object LoadTimesTemplate() => CreateTimeItemTemplate().CreateContent();

		private object LoadSpecialPriceTemplate() => CreateSpecialPriceProductTemplate().CreateContent();

		private object LoadGiftTemplate() => CreateGiftProductTemplate().CreateContent();

		private DataTemplate CreateActivityItemTemplate()
		{
			return new DataTemplate(() =>
			{
				var layout = new StackLayout
				{
					Orientation = StackOrientation.Horizontal
				};

				var nameLabel = new Label
				{
					FontSize = 16,
					TextColor = Color.FromHex("#999999")
				};
				Grid.SetColumn(nameLabel, 0);
				nameLabel.SetBinding(Label.TextProperty, new Binding("Name"));

				var tapGesture = new TapGestureRecognizer
				{
					NumberOfTapsRequired = 1
				};
				// With this page as the source, the path resolves the command on the page's
				// BindingContext rather than on the item, which is the label's own context.
				tapGesture.SetBinding(TapGestureRecognizer.CommandProperty,
					new Binding("BindingContext.ActivitySelectedCommand", source: this));
				// The "." path passes the whole bound item to the command.
				tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
				nameLabel.GestureRecognizers.Add(tapGesture);

				// While the item's IsSelected is true, the label turns orange and bold; when it
				// becomes false, the trigger's setters are removed and the grey defaults return.
				var selectedTrigger = new DataTrigger(typeof(Label))
				{
					Binding = new Binding("IsSelected"),
					Value = "True"
				};
				selectedTrigger.Setters.Add(new Setter
				{
					Property = Label.TextColorProperty,
					Value = Color.FromHex("#FF5C39")
				});
				selectedTrigger.Setters.Add(new Setter
				{
					Property = Label.FontAttributesProperty,
					Value = FontAttributes.Bold
				});
				nameLabel.Triggers.Add(selectedTrigger);

				layout.Children.Add(nameLabel);
				return layout;
			});
		}

		private DataTemplate CreateTimeItemTemplate()
		{
			return new DataTemplate(() =>
			{
				var timerItem = new TimerItemView();
				timerItem.SetBinding(TimerItemView.IsSelectedProperty, new Binding("IsSelected"));
				timerItem.SetBinding(TimerItemView.HourProperty, new Binding("Hour"));
				timerItem.SetBinding(TimerItemView.MinuteProperty, new Binding("Minute"));
				timerItem.SetBinding(TimerItemView.SecondProperty, new Binding("Second"));
				// Unlike the activity tap, this command comes from each time item's own context.
				timerItem.SetBinding(TimerItemView.TimeSelectedCommandProperty, new Binding("TimeSelectedCommand"));
				timerItem.SetBinding(TimerItemView.CommandParameterProperty, new Binding("."));
				timerItem.SetBinding(TimerItemView.TitleProperty, new Binding("Title"));
				timerItem.SetValue(TimerItemView.SelectedColorProperty, Color.White);
				timerItem.SetValue(TimerItemView.SelectedBgColorProperty, Color.FromHex("#FF5D01"));
				return timerItem;
			});
		}

		private DataTemplate CreateSpecialPriceProductTemplate()
		{
			return new DataTemplate(() =>
			{
				var productItem = new PromotionalProductItemView();
				productItem.SetValue(PromotionalProductItemView.ThemeColorProperty, Color.FromHex("#FF5C39"));
				// Product rows are wrapped in a ViewCell, which list-based views need as their
				// cell type.
				return new ViewCell
				{
					View = productItem
				};
			});
		}

		private DataTemplate CreateGiftProductTemplate()
		{
			return new DataTemplate(() =>
			{
				var productItem = new PromotionalProductItemView();
				productItem.SetValue(PromotionalProductItemView.ThemeColorProperty, Color.FromHex("#FF4672"));
				return new ViewCell
				{
					View = productItem
				};
			});
		}
	}
}
