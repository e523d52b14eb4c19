using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Data.Models;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using FFImageLoading;
using LanvoBex.Mobile.Common;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Component.Behaviors;
using Microsoft.AppCenter.Analytics;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Essentials;

namespace LanvoBex.Mobile.Core.Views.Customer.Cp
{
	[XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class ConsumerGoodsCustomerDetailPage : BasePage
    {
        private static DataTemplate FunctionItemTemplate => new DataTemplate(CreateFunctionItemView);

        private static double AutoZoom(object value)
        {
            var extension = new AutoZoomExtension { Value = value };
            return (double)((IMarkupExtension)extension).ProvideValue(null);
        }

        private static View CreateFunctionItemView()
        {
            var root = new StackLayout
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                Orientation = StackOrientation.Vertical
            };

            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tap.SetBinding(TapGestureRecognizer.CommandProperty, "GotoCommand");
            root.GestureRecognizers.Add(tap);

            var tile = new Grid
            {
                HeightRequest = 50d,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 50d
            };

            var content = new Grid { Opacity = 1d };
            var loadingTrigger = new DataTrigger(typeof(Grid))
            {
                Binding = new Binding("Loading"),
                Value = "True"
            };
            loadingTrigger.Setters.Add(new Setter { Property = VisualElement.OpacityProperty, Value = 0.5 });
            content.Triggers.Add(loadingTrigger);

            var icon = new Image
            {
                Margin = new Thickness(0d, 0d, 0d, 0d),
                Aspect = Aspect.AspectFit,
                HeightRequest = 32d,
                HorizontalOptions = LayoutOptions.Center,
                WidthRequest = 32d
            };
            icon.SetBinding(Image.SourceProperty, "IconSource");
            content.Children.Add(icon);

            var badge = new Frame
            {
                Padding = new Thickness(0d),
                BackgroundColor = Color.Red,
                HasShadow = false,
                HeightRequest = AutoZoom("16"),
                HorizontalOptions = LayoutOptions.EndAndExpand,
                VerticalOptions = LayoutOptions.StartAndExpand,
                WidthRequest = AutoZoom("16")
            };
            badge.SetBinding(VisualElement.IsVisibleProperty, "IsUnread");
            badge.Behaviors.Add(new RoundedCornerBehavior());

            var badgeLabel = new Label
            {
                Margin = new Thickness(0d),
                Padding = new Thickness(0d),
                FontSize = AutoZoom("9"),
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.White,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            badgeLabel.SetBinding(Label.TextProperty, "UnreadCount");
            badge.Content = badgeLabel;
            content.Children.Add(badge);

            var positionIcon = new Image
            {
                Margin = new Thickness(15d, 0d, 0d, 10d),
                Aspect = Aspect.Fill,
                HeightRequest = 24d,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                WidthRequest = 24d
            };
            positionIcon.SetBinding(VisualElement.IsVisibleProperty, "IsPostVisible");
            positionIcon.SetBinding(Image.SourceProperty, "PositionIconSource");
            content.Children.Add(positionIcon);

            tile.Children.Add(content);

            var loadingOverlay = new Grid { BackgroundColor = new Color(1d, 1d, 1d, 0.4000000059604645) };
            loadingOverlay.SetBinding(VisualElement.IsVisibleProperty, "Loading");
            loadingOverlay.Children.Add(new Image
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = ImageSource.FromFile("Function_Reduc"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            });
            tile.Children.Add(loadingOverlay);

            root.Children.Add(tile);

            var caption = new Label
            {
                FontSize = AutoZoom(Application.Current.Resources["FontSize12"]),
                HorizontalOptions = LayoutOptions.Center,
                HorizontalTextAlignment = TextAlignment.Center,
                TextColor = Color.Black
            };
            caption.SetBinding(Label.TextProperty, "Text");
            root.Children.Add(caption);

            return root;
        }
	}
}
