/*
 * Builds in code the list cell for one customer visit activity: a bold title with a fixed tag, the
 * activity text, a four-column photo grid, and a footer with the date and a reply button. The
 * cell's own bindings (ActiveName, ActiveContent, Photos, ActiveDate) resolve against whatever
 * BindingContext the cell receives, while the reply command comes from the page element named
 * "viewModel". FindResource looks up styling keys on the page first and then on the application.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.Extensions;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Controls;
using System.Runtime.CompilerServices;
using Xamarin.CommunityToolkit.UI.Views;
using LanvoBex.Mobile.Core.Converters;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Customer.Subsidiary;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.Views.VisitActive;

namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
	public partial class SubsidiaryCustomerVisitActiveDetailPage : BasePage
	{
		public SubsidiaryCustomerVisitActiveDetailPage ()
		{
			// Creates the XAML-declared elements and page resources that FindByName and
			// FindResource in this file rely on.
			InitializeComponent ();
		}

		/// <summary>
		/// Each call returns a new, independent set of views, so no view instance is shared between
		/// cells.
		/// </summary>
		private ViewCell CreateActiveItemCell ()
		{
			var titleLabel = new NoFontPaddingLabel {
				TextColor = Color.Black,
				FontAttributes = FontAttributes.Bold,
				FontSize = FindResource<double> ("TextSizeNormal"),
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			titleLabel.SetBinding (Label.TextProperty, "ActiveName");

			var tagFrame = new Frame {
				BackgroundColor = new Color (0.9490196108818054, 0.9490196108818054, 0.9490196108818054, 1d),
				HasShadow = false,
				Padding = new Thickness (4, 2),
				HorizontalOptions = LayoutOptions.End,
				VerticalOptions = LayoutOptions.Center,
				CornerRadius = 2f,
				Content = new Label {
					FontSize = 12,
					TextColor = FindResource<Color> ("TextColorDrak"),
					Text = "终端活动"
				}
			};

			var headerLayout = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			headerLayout.Children.Add (titleLabel);
			headerLayout.Children.Add (tagFrame);

			var contentLabel = new NoFontPaddingLabel {
				TextColor = FindResource<Color> ("TextColorDrak"),
				FontSize = FindResource<double> ("TextSizeNormal")
			};
			contentLabel.SetBinding (Label.TextProperty, "ActiveContent");

			var photoGrid = new AutoFillGrid {
				ColumnSpacing = 8
			};
			// The row item's Photos collection feeds the grid, and each photo is built by
			// CreatePhotoItemView through the item template.
			photoGrid.SetBinding (BindableLayout.ItemsSourceProperty, "Photos");
			// Four equal star columns share the width left after three 8-unit gaps.
			photoGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
			photoGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
			photoGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
			photoGrid.ColumnDefinitions.Add (new ColumnDefinition { Width = GridLength.Star });
			photoGrid.RowDefinitions.Add (new RowDefinition { Height = GridLength.Star });
			BindableLayout.SetItemTemplate (photoGrid, new DataTemplate (CreatePhotoItemView));

			var dateLabel = new NoFontPaddingLabel {
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.Center,
				TextColor = FindResource<Color> ("TextColorGray"),
				FontSize = FindResource<double> ("TextSizeNormal")
			};
			// The format string is passed only as the converter parameter; how it is applied
			// depends on the resource registered as "DateConverter".
			dateLabel.SetBinding (Label.TextProperty, new Binding ("ActiveDate", converter: FindResource<IValueConverter> ("DateConverter"), converterParameter: "yyyy/MM/dd"));

			var replyButton = new Button {
				HorizontalOptions = LayoutOptions.End,
				HeightRequest = 25,
				WidthRequest = 50,
				Padding = new Thickness (2, 2),
				BackgroundColor = FindResource<Color> ("PrimaryColor"),
				FontSize = FindResource<double> ("TextSizeNormal"),
				TextColor = Color.White,
				CornerRadius = 2,
				Text = (string)((IMarkupExtension)new LocalizationExtension { Text = "Reply" }).ProvideValue (null)
			};
			// The cell's BindingContext is the row item, so the command is taken from the named
			// "viewModel" element instead.
			replyButton.SetBinding (Button.CommandProperty, new Binding ("OpenReplyToVisitCommand", source: FindByName ("viewModel")));
			// The "." path passes the row item itself to the command.
			replyButton.SetBinding (Button.CommandParameterProperty, ".");

			var footerLayout = new StackLayout {
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			footerLayout.Children.Add (dateLabel);
			footerLayout.Children.Add (replyButton);

			var rootLayout = new StackLayout {
				Margin = new Thickness (0, 12, 0, 0),
				Padding = new Thickness (12, 12),
				Spacing = 12,
				Orientation = StackOrientation.Vertical
			};
			rootLayout.Children.Add (headerLayout);
			rootLayout.Children.Add (contentLabel);
			rootLayout.Children.Add (photoGrid);
			rootLayout.Children.Add (footerLayout);
			// The divider is added last so it sits below the footer.
			rootLayout.Children.Add (new DividerLayout ());

			return new ViewCell {
				View = rootLayout
			};
		}

		/// <summary>
		/// Page resources win over application resources for the same key. The application indexer
		/// is used without a check, so a key missing from both dictionaries is not handled here.
		/// The cast is an unboxing for value types, so a resource stored as an int fails when read
		/// as a double.
		/// </summary>
		private T FindResource<T> (string key)
		{
			if (Resources != null && Resources.TryGetValue (key, out var value))
				return (T)value;
			return (T)Application.Current.Resources[key];
		}
	}
}
