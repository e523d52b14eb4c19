/*
 * Builds the visit-plan list page in code. The constructor hooks pull-to-refresh to the view
 * model's load command. OnAppearing takes a pending message keyed by the view model's MessageId,
 * opens a detail page for the matching item, and reloads the list. The nested loader builds each
 * list row as a three-column grid: times on the left, a timeline dot and line in the middle, and
 * the customer photo and details on the right. Styles, colors and converters all come from
 * application resources through FindResource. Two row parts follow the page's TabIndex rather than
 * the row's own data.
 */
using FFImageLoading.Cache;
using FFImageLoading.Forms;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.ViewModels.VisitPlan;
using System.Linq;

using Xamarin.CommunityToolkit.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.VisitPlan
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class VisitPlanListPage : ContentPage
    {
        public VisitPlanListPage()
        {
            // Set before InitializeComponent, so the elements it creates inherit the Material
            // visual from the start.
            Visual = VisualMarker.Material;
            InitializeComponent();
            // The command checks the binding context on each pull, so a refresh before a
            // VisitPlanListViewModel is attached does nothing instead of throwing.
            refreshView.RefreshCommand = new Command(() =>
            {
                if (BindingContext is VisitPlanListViewModel viewModel)
                {
                    viewModel.LoadDataCommand.Execute(null);
                }
            });
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();

            if (BindingContext is VisitPlanListViewModel viewModel)
            {
                // Runs only when the view model names a message and that id is a key in the shared
                // MessageContainer, so an ordinary return to the page skips this block.
                if (!string.IsNullOrEmpty(viewModel.MessageId) && MessageContainer.Entities.Keys.Any(s => s == viewModel.MessageId))
                {
                    MessageContainer.Entities.TryGetValue(viewModel.MessageId, out object value);
                    // Only a GuideResult payload leads to navigation; any other value, or none, is
                    // still removed and followed by a reload below.
                    if (value is GuideResult country && value is not null)
                    {
                        // Matches the payload's Id against each item's AccountId; with Id 42 and
                        // no row whose AccountId is 42, no page is pushed.
                        VisitPlanData data = viewModel.AllData.FirstOrDefault(x => x.AccountId == country.Id);
                        if (data is not null)
                        {
                            // PushAsync is started without awaiting, so the removal and reload
                            // below run while navigation is still under way.
                            Shell.Current.Navigation.PushAsync(new DetailPage(data));
                        }
                    }
                    // Removing the entry after handling it keeps the next OnAppearing from opening
                    // the same detail page again.
                    MessageContainer.Remove(viewModel.MessageId);
                    viewModel.LoadDataCommand.Execute(null);
                }
            }
        }

        private sealed partial class ItemTemplateLoader
        {
            /// <summary>
            /// Returns a new view tree on each call. The string-path bindings resolve against the
            /// row item in the row's BindingContext, while the two TabIndex bindings reach up to
            /// the page.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // Row 0 sizes to its content and row 1 is fixed at 20. Column 1 is a 30-wide rail
                // for the timeline, and column 2 takes the remaining width.
                var root = new Grid
                {
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = 20 }
                    },
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = 30 },
                        new ColumnDefinition { Width = GridLength.Star }
                    },
                    RowSpacing = 3,
                    Margin = new Thickness(0, 0, 0, 5),
                    BackgroundColor = Color.White
                };

                // Sign-in / sign-out times
                var timeLayout = new StackLayout
                {
                    Orientation = StackOrientation.Vertical,
                    Spacing = 5
                };
                // Visibility comes from the page's TabIndex, not from the item, so the time block
                // shows or hides for every row at once as the tab changes.
                timeLayout.SetBinding(VisualElement.IsVisibleProperty, CreateTabIndexBinding());

                var signInTitle = new Label
                {
                    Text = "签到",
                    Style = FindResource<Style>("Label12Gray")
                };
                timeLayout.Children.Add(signInTitle);

                var signInTime = new Label
                {
                    Style = FindResource<Style>("Label12Black")
                };
                signInTime.SetBinding(Label.TextProperty, "SignInTime");
                timeLayout.Children.Add(signInTime);

                var signOutTitle = new Label
                {
                    Margin = new Thickness(0, 5, 0, 0),
                    Text = "签退",
                    Style = FindResource<Style>("Label12Gray")
                };
                timeLayout.Children.Add(signOutTitle);

                var signOutTime = new Label
                {
                    Style = FindResource<Style>("Label12Black")
                };
                signOutTime.SetBinding(Label.TextProperty, "SignOutTime");
                timeLayout.Children.Add(signOutTime);

                // No row or column is set, so the block lands in row 0, column 0, whose Auto width
                // follows the time text.
                root.Children.Add(timeLayout);

                // Timeline marker
                var outerFrame = new Frame
                {
                    Style = FindResource<Style>("FrameOuter"),
                    Content = new Frame
                    {
                        Style = FindResource<Style>("NomarCircle")
                    }
                };
                // The dot sits in row 0 only, in the middle rail column.
                Grid.SetRow(outerFrame, 0);
                Grid.SetColumn(outerFrame, 1);
                root.Children.Add(outerFrame);

                var lineLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Center,
                    BackgroundColor = Color.Transparent
                };
                Grid.SetRow(lineLayout, 0);
                // Spanning both rows lets the line run down through the fixed 20-high second row.
                // The BoxView's 17 top margin starts it that far below the top of the rail.
                Grid.SetRowSpan(lineLayout, 2);
                Grid.SetColumn(lineLayout, 1);
                lineLayout.Children.Add(new BoxView
                {
                    BackgroundColor = Color.FromHex("#E6E6E6"),
                    Margin = new Thickness(0, 17, 0, 0),
                    WidthRequest = 1,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.FillAndExpand
                });
                root.Children.Add(lineLayout);

                // Customer information
                var customerGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = 56 },
                        new ColumnDefinition { Width = GridLength.Auto }
                    },
                    VerticalOptions = LayoutOptions.StartAndExpand
                };
                Grid.SetRow(customerGrid, 0);
                Grid.SetColumn(customerGrid, 2);

                // Caches in memory and on disk and downsamples to the 56 by 56 request; the same
                // placeholder key is used while loading and on error.
                var photo = new CachedImage
                {
                    WidthRequest = 56,
                    HeightRequest = 56,
                    DownsampleToViewSize = true,
                    CacheType = CacheType.All,
                    Aspect = Aspect.AspectFill,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                    BitmapOptimizations = true,
                    ErrorPlaceholder = "IMAGE_PLACEHOLDER",
                    LoadingPlaceholder = "IMAGE_PLACEHOLDER"
                };
                Grid.SetColumn(photo, 0);
                // The URL passes through the PhotoPathConverter resource with the placeholder key
                // as its parameter. If that resource is missing, the binding gets a null
                // converter.
                photo.SetBinding(CachedImage.SourceProperty, new Binding("CustPhotoUrl", converter: FindResource<IValueConverter>("PhotoPathConverter"), converterParameter: "IMAGE_PLACEHOLDER"));
                customerGrid.Children.Add(photo);

                var detailLayout = new StackLayout
                {
                    Spacing = 7
                };
                Grid.SetColumn(detailLayout, 1);

                var customerName = new Label
                {
                    FontSize = 14,
                    FontAttributes = FontAttributes.Bold,
                    TextColor = FindResource<Color>("TextColor000000")
                };
                customerName.SetBinding(Label.TextProperty, "CustName");
                detailLayout.Children.Add(customerName);

                var typeLayout = new StackLayout
                {
                    Orientation = StackOrientation.Horizontal
                };

                // Two separate instances with value 14 and Android included supply the icon's
                // width and height.
                var widthZoom = new AutoZoomExtension { Value = "14" };
                widthZoom.SetValue(AutoZoomExtension.IncludeAndroidProperty, true);
                var heightZoom = new AutoZoomExtension { Value = "14" };
                heightZoom.SetValue(AutoZoomExtension.IncludeAndroidProperty, true);

                // ProvideValue is called directly with a null service provider, and the result is
                // unboxed to double, so the extension must return a double here or the cast
                // throws.
                var channelIcon = new Image
                {
                    WidthRequest = (double)((IMarkupExtension)widthZoom).ProvideValue(null),
                    HeightRequest = (double)((IMarkupExtension)heightZoom).ProvideValue(null),
                    Aspect = Aspect.AspectFit
                };
                channelIcon.SetBinding(Image.SourceProperty, "ChannelTypeIcon");
                typeLayout.Children.Add(channelIcon);

                // Renders as type name, a literal separator, then code, for example "Retail |
                // C001"; each bound span updates on its own.
                var customerTypeText = new FormattedString();
                var customerTypeSpan = new Span();
                customerTypeSpan.SetBinding(Span.TextProperty, "CustTypeName");
                customerTypeText.Spans.Add(customerTypeSpan);
                customerTypeText.Spans.Add(new Span { Text = " | " });
                var customerCodeSpan = new Span();
                customerCodeSpan.SetBinding(Span.TextProperty, "CustCode");
                customerTypeText.Spans.Add(customerCodeSpan);

                var customerType = new Label
                {
                    Style = FindResource<Style>("Label12Gray"),
                    FontAttributes = FontAttributes.Bold,
                    FormattedText = customerTypeText
                };
                typeLayout.Children.Add(customerType);

                detailLayout.Children.Add(typeLayout);

                var inStoreText = new FormattedString();
                inStoreText.Spans.Add(new Span { Text = "在店时长: " });
                var inStoreSpan = new Span
                {
                    TextColor = Color.Black
                };
                inStoreSpan.SetBinding(Span.TextProperty, "InStoreTime");
                inStoreText.Spans.Add(inStoreSpan);

                var inStoreTime = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    Style = FindResource<Style>("Label12Gray"),
                    FormattedText = inStoreText
                };
                // Uses the same TabIndex rule as the time block, so the in-store duration shows
                // and hides together with it.
                inStoreTime.SetBinding(VisualElement.IsVisibleProperty, CreateTabIndexBinding());
                detailLayout.Children.Add(inStoreTime);

                customerGrid.Children.Add(detailLayout);
                root.Children.Add(customerGrid);

                return root;
            }

            /// <summary>
            /// Finds the nearest VisitPlanListPage ancestor and reads TabIndex from that page's
            /// BindingContext. The value passes through the NumberLessThanConverter resource with
            /// parameter "1", and the result drives visibility. A new Binding is built for each
            /// target.
            /// </summary>
            private static Binding CreateTabIndexBinding()
            {
                return new Binding(
                    "BindingContext.TabIndex",
                    converter: FindResource<IValueConverter>("NumberLessThanConverter"),
                    converterParameter: "1",
                    source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(VisitPlanListPage)));
            }

            private static T FindResource<T>(string key)
            {
                // Falls back to default(T) when there is no current Application, when the key is
                // absent, or when the stored value is not a T, such as a Color asked for as a
                // Style. For styles and converters the caller then gets null instead of an
                // exception.
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out object value) && value is T result)
                {
                    return result;
                }
                return default;
            }
        }
    }
}
