/*
 * Builds an e-commerce customer detail screen in code and binds it to a
 * CommerceCustomerDetailViewModel. The screen shows photos, contact and navigation actions,
 * statistic cards, a two-way-bound calendar, and visit rows with an empty-state overlay. The
 * constructor must call InitializeComponent first, because that is where the view model is
 * created.
 */
using System;
using Xamarin.Forms;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.KeyAccount.Commerce;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Customer;
using LanvoBex.Mobile.Forms.PlatformConfiguration.Android;
using LanvoBex.Mobile.Component.Widget.Calendar.Views;


using Xamarin.Forms.Xaml;
namespace LanvoBex.Mobile.Core.Views.KeyAccount.ECommerce
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
	public partial class CommerceCustomerDetailPage : ToolbarPage
	{
		private CommerceCustomerDetailViewModel viewModel;
		private StackLayout VisitInfoLayout;
		/// <summary>
		/// Shares grid row 1 with VisitInfoLayout and is visible only while CurrentVisitList.Count
		/// is below 1.
		/// </summary>
		private Grid VisitEmptyLayout;

		/// <summary>
		/// Detail of an e-commerce customer; showReply is the count of unread replies, and the
		/// callback runs once they are read.
		/// </summary>
		public CommerceCustomerDetailPage(long CustomerId, int showReply, Action clearUnreadCallback = null)
		{
			InitializeComponent();
			// Set before InitAsync so the callback is already in place when loading begins.
			viewModel.ClearUnreadCallback = clearUnreadCallback;
			viewModel.InitAsync(CustomerId, showReply);
		}

		/// <summary>
		/// Builds the page in code; the view model must be bound before any SetBinding so paths
		/// like "Photos.Count" and "CurrentVisitList" resolve.
		/// </summary>
		private void InitializeComponent()
		{
			var frameStatisticCardStyle = new Style(typeof(CustomFrame));
			frameStatisticCardStyle.Setters.Add(new Setter { Property = Frame.HasShadowProperty, Value = true });
			frameStatisticCardStyle.Setters.Add(new Setter { Property = CustomFrame.ShadowColorProperty, Value = Color.FromHex("#0C000000") });
			frameStatisticCardStyle.Setters.Add(new Setter { Property = CustomFrame.ShadowSizeProperty, Value = 5f });
			frameStatisticCardStyle.Setters.Add(new Setter { Property = CustomFrame.ShadowDyProperty, Value = 2f });
			frameStatisticCardStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(12, 15) });
			frameStatisticCardStyle.Setters.Add(new Setter { Property = Frame.CornerRadiusProperty, Value = 4f });

			var resources = new ResourceDictionary();
			resources.Add("FrameStatisticCard", frameStatisticCardStyle);
			Resources = resources;

			viewModel = new CommerceCustomerDetailViewModel();
			BindingContext = viewModel;

			// Toolbar edit button
			var editLayout = new StackLayout
			{
				Spacing = 0,
				Margin = new Thickness(0, 0, 13.5, 0),
				Padding = new Thickness(5)
			};
			editLayout.SetBinding(IsVisibleProperty, "ShowEditButton");
			var editTap = new TapGestureRecognizer();
			editTap.SetBinding(TapGestureRecognizer.CommandProperty, "EditCustomerCommand");
			editLayout.GestureRecognizers.Add(editTap);
			editLayout.Children.Add(new Image
			{
				Aspect = Aspect.AspectFit,
				WidthRequest = 17,
				HeightRequest = 17,
				VerticalOptions = LayoutOptions.CenterAndExpand,
				BackgroundColor = Color.Transparent,
				Source = "ICON_CUSTOMER_EDIT"
			});
			SetValue(ToolbarRightViewProperty, editLayout);

			var scrollView = new ScrollView { Orientation = ScrollOrientation.Vertical };
			var mainLayout = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Spacing = 0,
				VerticalOptions = LayoutOptions.FillAndExpand,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			// Header: photos, customer info and action buttons
			var headerLayout = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Spacing = 0,
				VerticalOptions = LayoutOptions.Start,
				BackgroundColor = Color.White,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			var photoScroll = new ScrollView
			{
				HeightRequest = 80,
				Margin = new Thickness(8, 5, 0, 0),
				Orientation = ScrollOrientation.Horizontal,
				HorizontalScrollBarVisibility = ScrollBarVisibility.Never
			};
			photoScroll.SetBinding(IsVisibleProperty, new Binding("Photos.Count",
				converter: (IValueConverter)Application.Current.Resources["NumberGreaterThanConverter"],
				converterParameter: "0"));
			var photoLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			photoLayout.SetBinding(BindableLayout.ItemsSourceProperty, "Photos");
			var photoTemplate = CreatePhotoItemTemplate();
			BindableLayout.SetItemTemplate(photoLayout, photoTemplate);
			photoScroll.Content = photoLayout;
			headerLayout.Children.Add(photoScroll);

			var infoGrid = new Grid { HorizontalOptions = LayoutOptions.FillAndExpand };
			infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
			infoGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
			infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			infoGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			var nameLabel = new NoFontPaddingLabel
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Margin = new Thickness(16, 10, 0, 0),
				FontSize = 22,
				FontAttributes = FontAttributes.Bold,
				MaxLines = 1,
				TextColor = Color.Black
			};
			Grid.SetColumn(nameLabel, 0);
			Grid.SetRow(nameLabel, 0);
			nameLabel.SetBinding(Label.TextProperty, "Name");
			infoGrid.Children.Add(nameLabel);

			var callImage = new Image
			{
				HeightRequest = 50,
				WidthRequest = 50,
				Aspect = Aspect.AspectFit,
				VerticalOptions = LayoutOptions.Start,
				Source = "ICON_CALL",
				Margin = new Thickness(0, 0, 16, 0)
			};
			Grid.SetColumn(callImage, 1);
			Grid.SetRowSpan(callImage, 2);
			callImage.SetBinding(IsVisibleProperty, new Binding("Contacts",
				converter: (IValueConverter)Application.Current.Resources["ICollectionIsNotNullOrEmptyConverter"]));
			var callTap = new TapGestureRecognizer();
			callTap.SetBinding(TapGestureRecognizer.CommandProperty, "CallTelephoneCommand");
			callImage.GestureRecognizers.Add(callTap);
			infoGrid.Children.Add(callImage);

			var shortNameLabel = new Label
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				FontSize = 14,
				TextColor = (Color)Application.Current.Resources["TextColorDrak"],
				Margin = new Thickness(16, 0, 0, 0)
			};
			Grid.SetColumn(shortNameLabel, 0);
			Grid.SetRow(shortNameLabel, 1);
			var shortNameText = new FormattedString();
			shortNameText.Spans.Add(new Span { Text = Localize("StoreAbbName") });
			var shortNameSpan = new Span();
			shortNameSpan.SetBinding(Span.TextProperty, "ShortName");
			shortNameText.Spans.Add(shortNameSpan);
			shortNameLabel.FormattedText = shortNameText;
			infoGrid.Children.Add(shortNameLabel);

			var addressLabel = new Label
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				FontSize = 14,
				TextColor = (Color)Application.Current.Resources["TextColorDrak"],
				Margin = new Thickness(16, 0, 0, 0),
				LineBreakMode = LineBreakMode.TailTruncation
			};
			Grid.SetColumn(addressLabel, 0);
			Grid.SetRow(addressLabel, 2);
			addressLabel.SetBinding(Label.TextProperty, "AddressInfo.Address");
			infoGrid.Children.Add(addressLabel);

			var distanceLabel = new Label
			{
				HorizontalOptions = LayoutOptions.FillAndExpand,
				FontSize = 12,
				TextColor = (Color)Application.Current.Resources["TextColorDrak"],
				Margin = new Thickness(16, 0, 0, 0),
				LineBreakMode = LineBreakMode.TailTruncation
			};
			Grid.SetColumn(distanceLabel, 0);
			Grid.SetRow(distanceLabel, 3);
			distanceLabel.SetBinding(Label.TextProperty, "DistanceInfo");
			infoGrid.Children.Add(distanceLabel);

			var naviButton = new ImageButton
			{
				WidthRequest = 32,
				BackgroundColor = Color.Transparent,
				Aspect = Aspect.AspectFit,
				Source = "ICON_NAVI",
				Margin = new Thickness(0, 0, 16, 0)
			};
			Grid.SetColumn(naviButton, 1);
			Grid.SetRow(naviButton, 2);
			Grid.SetRowSpan(naviButton, 2);
			naviButton.SetBinding(ImageButton.CommandProperty, "NaviCommand");
			infoGrid.Children.Add(naviButton);

			headerLayout.Children.Add(infoGrid);
			headerLayout.Children.Add(new DividerLayout { Margin = new Thickness(16, 12, 16, 0) });

			var buttonView = new CustomerDetailButtonView { Margin = new Thickness(0, 12) };
			buttonView.SetBinding(CustomerDetailButtonView.ButtonsSourceProperty, "ButtonsSource");
			buttonView.SetValue(CustomerDetailButtonView.ColumnCountProperty, 3);
			headerLayout.Children.Add(buttonView);

			mainLayout.Children.Add(headerLayout);

			// Statistics, calendar and visit records
			var statisticsLayout = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				HorizontalOptions = LayoutOptions.FillAndExpand,
				Padding = new Thickness(16, 0)
			};

			var statisticsTip = new TipTextView
			{
				TipText = Localize("CustomerStatistics"),
				Margin = new Thickness(0, 20, 0, 0)
			};
			statisticsLayout.Children.Add(statisticsTip);

			var cardsLayout = new StackLayout
			{
				Orientation = StackOrientation.Horizontal,
				Margin = new Thickness(0, 10, 0, 0),
				HorizontalOptions = LayoutOptions.FillAndExpand
			};

			var visitCard = new CustomFrame { HorizontalOptions = LayoutOptions.FillAndExpand };
			visitCard.Style = frameStatisticCardStyle;
			var visitCardLayout = new StackLayout { Orientation = StackOrientation.Vertical };
			visitCardLayout.Children.Add(new Label
			{
				Text = Localize("TotalVistiCount"),
				TextColor = (Color)Application.Current.Resources["TextColorDrak"],
				FontSize = 12
			});
			var visitCountLabel = new Label
			{
				TextColor = (Color)Application.Current.Resources["PrimaryColor"],
				FontSize = 18,
				FontAttributes = FontAttributes.Bold
			};
			visitCountLabel.SetBinding(Label.TextProperty, "VisitCount");
			visitCardLayout.Children.Add(visitCountLabel);
			visitCard.Content = visitCardLayout;
			cardsLayout.Children.Add(visitCard);

			var activityCard = new CustomFrame { HorizontalOptions = LayoutOptions.FillAndExpand };
			activityCard.Style = frameStatisticCardStyle;
			var activityCardLayout = new StackLayout { Orientation = StackOrientation.Vertical };
			activityCardLayout.Children.Add(new Label
			{
				TextColor = (Color)Application.Current.Resources["TextColorDrak"],
				FontSize = 12,
				Text = Localize("TotalActiveCount")
			});
			var activityCountLabel = new Label
			{
				TextColor = (Color)Application.Current.Resources["PrimaryColor"],
				FontSize = 18,
				FontAttributes = FontAttributes.Bold
			};
			activityCountLabel.SetBinding(Label.TextProperty, "ActivityCount");
			activityCardLayout.Children.Add(activityCountLabel);
			activityCard.Content = activityCardLayout;
			cardsLayout.Children.Add(activityCard);

			statisticsLayout.Children.Add(cardsLayout);

			var recordTip = new TipTextView
			{
				TipText = Localize("CustomerRecord"),
				Margin = new Thickness(0, 20, 0, 0)
			};
			statisticsLayout.Children.Add(recordTip);

			var calendar = new Calendar();
			calendar.SelectedDateColor = (Color)Application.Current.Resources["PrimaryColor"];
			calendar.SetValue(Calendar.SelectedDayTextColorProperty, Color.White);
			calendar.Margin = new Thickness(0, 10, 0, 0);
			calendar.BackgroundColor = Color.White;
			calendar.EventIndicatorColor = (Color)Application.Current.Resources["PrimaryColor"];
			calendar.SetBinding(Calendar.SelectedDateProperty, "SelectCalendarDate", BindingMode.TwoWay);
			calendar.EventIndicatorSelectedColor = (Color)Application.Current.Resources["PrimaryColor"];
			statisticsLayout.Children.Add(calendar);

			var visitGrid = new Grid
			{
				Margin = new Thickness(12, 0),
				RowSpacing = 0
			};
			visitGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
			visitGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

			var visitBackground = new BoxView
			{
				CornerRadius = new CornerRadius(0, 0, 4, 4),
				BackgroundColor = Color.FromHex("#FCFCFC")
			};
			Grid.SetRow(visitBackground, 0);
			Grid.SetRowSpan(visitBackground, 2);
			visitGrid.Children.Add(visitBackground);

			var visitTitleLabel = new Label
			{
				Margin = new Thickness(12, 10, 12, 0),
				TextColor = (Color)Application.Current.Resources["TextColorGray"],
				FontSize = 12,
				Text = Localize("VisitRecord")
			};
			visitGrid.Children.Add(visitTitleLabel);

			VisitInfoLayout = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Padding = new Thickness(16, 0, 16, 0),
				Spacing = 0
			};
			Grid.SetRow(VisitInfoLayout, 1);
			VisitInfoLayout.SetBinding(BindableLayout.ItemsSourceProperty, "CurrentVisitList");
			var visitTemplate = new DataTemplate(new VisitRecordTemplate().LoadDataTemplate);
			BindableLayout.SetItemTemplate(VisitInfoLayout, visitTemplate);
			visitGrid.Children.Add(VisitInfoLayout);

			VisitEmptyLayout = new Grid
			{
				Padding = new Thickness(16, 0),
				HorizontalOptions = LayoutOptions.FillAndExpand
			};
			Grid.SetRow(VisitEmptyLayout, 1);
			VisitEmptyLayout.SetBinding(IsVisibleProperty, new Binding("CurrentVisitList.Count",
				converter: (IValueConverter)Application.Current.Resources["NumberLessThanConverter"],
				converterParameter: "1"));

			var emptyLayout = new StackLayout
			{
				Orientation = StackOrientation.Vertical,
				Margin = new Thickness(0, 0, 0, 10),
				Padding = new Thickness(0, 20),
				HorizontalOptions = LayoutOptions.FillAndExpand,
				VerticalOptions = LayoutOptions.FillAndExpand
			};
			AbsoluteLayout.SetLayoutBounds(emptyLayout, new Rectangle(0, 0, 1, 1));
			AbsoluteLayout.SetLayoutFlags(emptyLayout, AbsoluteLayoutFlags.All);

			var emptyImage = new Image
			{
				WidthRequest = 64,
				HorizontalOptions = LayoutOptions.Center,
				Source = "IMAGE_VISIT_EMPTY",
				Aspect = Device.RuntimePlatform == Device.Android ? Aspect.Fill : Aspect.AspectFit
			};
			emptyImage.SetValue(ImageSpecific.AdjustBoundProperty, true);
			emptyLayout.Children.Add(emptyImage);

			var emptyLabel = new Label
			{
				FontSize = (double)Application.Current.Resources["TextSizeSmall"],
				TextColor = (Color)Application.Current.Resources["TextColorCCCGray"],
				Text = Localize("VisitEmpty"),
				Margin = new Thickness(0, 10, 0, 0),
				HorizontalOptions = LayoutOptions.Center
			};
			emptyLayout.Children.Add(emptyLabel);
			VisitEmptyLayout.Children.Add(emptyLayout);

			var visitIndicator = new ActivityIndicator
			{
				HorizontalOptions = LayoutOptions.Center,
				VerticalOptions = LayoutOptions.Center,
				WidthRequest = 15,
				HeightRequest = 15
			};
			AbsoluteLayout.SetLayoutBounds(visitIndicator, new Rectangle(0.5, 0.5, 15, 15));
			AbsoluteLayout.SetLayoutFlags(visitIndicator, AbsoluteLayoutFlags.PositionProportional);
			visitIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsVisitRunning");
			VisitEmptyLayout.Children.Add(visitIndicator);

			visitGrid.Children.Add(VisitEmptyLayout);
			statisticsLayout.Children.Add(visitGrid);
			mainLayout.Children.Add(statisticsLayout);

			scrollView.Content = mainLayout;
			SetValue(SubContentProperty, scrollView);
		}

		/// <summary>
		/// Resolves a localized string outside XAML by calling the markup extension directly with a
		/// null service provider.
		/// </summary>
		private static string Localize(string key)
		{
			return (string)((IMarkupExtension)new LocalizationExtension { Text = key }).ProvideValue(null);
		}
	}
}
