/*
 * Code-behind for a preferences page that, besides loading its XAML, can build a data template for
 * a list of on/off function rows. Each row shows the item's FunctionName beside a custom
 * pill-shaped switch whose colour and knob position follow the item's IsShow value. A tap on the
 * switch runs the page view model's HomeFunctionSetCommand with that row's item. A divider is
 * shown under every row except the one flagged IsLast. Styles and converters are looked up in the
 * page's resources first and then in the application's.
 */
#pragma warning disable CS8019
using System.Reactive.Linq;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.ViewModels.Common;
using LanvoBex.Mobile.Core.ViewModels.User;
using Rg.Plugins.Popup.Pages;
using SkiaSharp;
using Rg.Plugins.Popup.Services;
using Xamarin.Essentials;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.CommunityToolkit.Extensions;
using LanvoBex.Mobile.Component;
using LanvoBex.Mobile.Core.Views.Common;
using MvvmCross.Plugin.Messenger;
using Polly;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Microsoft.AppCenter.Analytics;
using Microsoft.AppCenter.Crashes;

namespace LanvoBex.Mobile.Core.Views.User
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PreferencesPage : ContentPage {
        public PreferencesPage() {
            InitializeComponent();
        }

        /// <summary>
        /// Returns a template rather than a view, so each call of the factory lambda builds a fresh
        /// grid with its own frame, knob, triggers and bindings for one item.
        /// </summary>
        private DataTemplate CreateFunctionItemTemplate()
        {
            return new DataTemplate(() =>
            {
                // Two rows, content then a 1-unit divider row, and two columns, the name taking
                // the remaining width and the switch its natural width.
                var grid = new Grid
                {
                    HeightRequest = 48d,
                    Margin = new Thickness(0d, 5d, 0d, 0d),
                    RowSpacing = 12d,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = new GridLength(1d) }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    }
                };

                var nameLabel = new Label
                {
                    FontSize = (double)((IMarkupExtension)new AutoZoomExtension { Value = "16" }).ProvideValue(null),
                    TextColor = (Color)FindResource("TextColor666Gray"),
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                nameLabel.SetBinding(Label.TextProperty, "FunctionName");
                Grid.SetColumn(nameLabel, 0);
                grid.Children.Add(nameLabel);

                // Corner radius 14 is half the 28 height, which gives the track a pill shape. Its
                // starting grey matches the colour the off trigger sets.
                var switchFrame = new Frame
                {
                    HasShadow = false,
                    Padding = new Thickness(0d),
                    WidthRequest = 48d,
                    HeightRequest = 28d,
                    CornerRadius = 14f,
                    VerticalOptions = LayoutOptions.CenterAndExpand,
                    BackgroundColor = Color.FromHex("#E6E6E6")
                };
                Grid.SetColumn(switchFrame, 1);

                var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // Inside the template the binding context is the row item, so the command is
                // reached through the page's own BindingContext. The "." binding passes the whole
                // item as the parameter.
                tap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.HomeFunctionSetCommand", source: this));
                tap.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                switchFrame.GestureRecognizers.Add(tap);

                // Off and on triggers together set the track colour from IsShow, grey when false
                // and green when true.
                var frameOffTrigger = new DataTrigger(typeof(Frame)) { Binding = new Binding("IsShow"), Value = "False" };
                frameOffTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#E6E6E6") });
                switchFrame.Triggers.Add(frameOffTrigger);

                var frameOnTrigger = new DataTrigger(typeof(Frame)) { Binding = new Binding("IsShow"), Value = "True" };
                frameOnTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#1B766C") });
                switchFrame.Triggers.Add(frameOnTrigger);

                // A 24-unit circle with a 2-unit margin fills the 28-unit track height exactly (2
                // + 24 + 2).
                var knob = new BoxView
                {
                    HeightRequest = 24d,
                    WidthRequest = 24d,
                    CornerRadius = new CornerRadius(12d),
                    Margin = new Thickness(2d),
                    BackgroundColor = Color.White,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };

                // The knob sits at the start of the 48-unit track when IsShow is false and moves
                // to the end when it is true, so the triggers alone animate nothing but place it
                // on one side or the other.
                var knobOffTrigger = new DataTrigger(typeof(BoxView)) { Binding = new Binding("IsShow"), Value = "False" };
                knobOffTrigger.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.Start });
                knob.Triggers.Add(knobOffTrigger);

                var knobOnTrigger = new DataTrigger(typeof(BoxView)) { Binding = new Binding("IsShow"), Value = "True" };
                knobOnTrigger.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.End });
                knob.Triggers.Add(knobOnTrigger);

                switchFrame.Content = knob;
                grid.Children.Add(switchFrame);

                var divider = new BoxView
                {
                    Style = (Style)FindResource("StyleDivider")
                };
                Grid.SetRow(divider, 1);
                Grid.SetColumnSpan(divider, 2);
                // The inverse converter hides the divider on the item whose IsLast is true, so the
                // final row has no trailing line.
                divider.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("IsLast", converter: (IValueConverter)FindResource("BooleanInverseConverter")));
                grid.Children.Add(divider);

                return grid;
            });
        }

        /// <summary>
        /// Page-level entries override application-level ones with the same key. A key found in
        /// neither is left to the application dictionary's indexer.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }
    }
}
