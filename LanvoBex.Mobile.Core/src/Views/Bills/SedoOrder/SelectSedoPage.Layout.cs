/*
 * Builds the page in code. It creates named controls, registers them in a name scope, adds styles
 * to the page resources and binds everything to a new SelectSedoViewModel. A header with close,
 * search and filter buttons sits above a pull-to-refresh list that has an empty-state overlay, and
 * a filter panel shares the list's grid row.
 */
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Component.Widget;
using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using LanvoBex.Mobile.Core.Converter;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    public partial class SelectSedoPage : BasePage
    {
        private SelectSedoPage pageRef;
        private SelectSedoViewModel viewModel;
        private LoadMoreListView ListView;
        private StackLayout EmptyView;
        private SearchEntry searchEntry;
        private ImageButton FilterButton;

        private void InitializeComponent()
        {
            pageRef = this;
            viewModel = new SelectSedoViewModel();
            ListView = new LoadMoreListView();
            EmptyView = new StackLayout();
            searchEntry = new SearchEntry();
            FilterButton = new ImageButton();

            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);

            void RegisterElement(string name, Element element)
            {
                nameScope.RegisterName(name, element);
                if (element.StyleId == null)
                    element.StyleId = name;
            }

            RegisterElement("pageRef", this);
            nameScope.RegisterName("viewModel", viewModel);
            RegisterElement("ListView", ListView);
            RegisterElement("EmptyView", EmptyView);
            RegisterElement("searchEntry", searchEntry);
            RegisterElement("FilterButton", FilterButton);

            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            BackgroundColor = (Color)FindStaticResource("NormalBgColor");

            Resources.Add("FrameOrderItemCard", new Style(typeof(CustomFrame))
            {
                Setters =
                {
                    new Setter { Property = Frame.HasShadowProperty, Value = true },
                    new Setter { Property = Frame.CornerRadiusProperty, Value = 4f },
                    new Setter { Property = CustomFrame.ShadowSizeProperty, Value = 10f },
                    new Setter { Property = CustomFrame.ShadowDyProperty, Value = 2f },
                    new Setter { Property = CustomFrame.ShadowColorProperty, Value = Color.FromHex("#0C000000") },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(13, 3) }
                }
            });
            Resources.Add("OrderStatusTagColorConverter", new OrderStatusTagColorConverter());
            Resources.Add("FrameOrder", new Style(typeof(Frame))
            {
                Setters =
                {
                    new Setter { Property = Frame.CornerRadiusProperty, Value = 8f },
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White },
                    new Setter { Property = Frame.HasShadowProperty, Value = true },
                    new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(12, 16, 12, 20) },
                    new Setter { Property = View.MarginProperty, Value = new Thickness(3) }
                }
            });

            BindingContext = viewModel;

            var rootGrid = new Grid
            {
                ColumnSpacing = 0,
                RowSpacing = 0,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand,
                RowDefinitions =
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star }
                }
            };

            var contentGrid = new Grid { VerticalOptions = LayoutOptions.FillAndExpand };
            Grid.SetRow(contentGrid, 1);

            var listGrid = new Grid
            {
                VerticalOptions = LayoutOptions.FillAndExpand,
                HorizontalOptions = LayoutOptions.FillAndExpand
            };

            ListView.BackgroundColor = (Color)FindStaticResource("NormalBgColor");
            ListView.SetBinding(Xamarin.Forms.ListView.ItemsSourceProperty, "ItemsSource");
            ListView.HasUnevenRows = true;
            ListView.SelectionMode = ListViewSelectionMode.None;
            ListView.SetBinding(Xamarin.Forms.ListView.IsRefreshingProperty, "IsRefreshing");
            ListView.IsPullToRefreshEnabled = true;
            ListView.VerticalOptions = LayoutOptions.FillAndExpand;
            ListView.SetBinding(Xamarin.Forms.ListView.RefreshCommandProperty, "RefreshCommand");
            ListView.SeparatorVisibility = SeparatorVisibility.None;
            ListView.SeparatorColor = Color.FromHex("#F2F2F2");
            ListView.SetBinding(LoadMoreListView.LoadMoreStatusProperty, "LoadMoreStatus", BindingMode.TwoWay);
            ListView.SetBinding(LoadMoreListView.LoadMoreEnableProperty, "LoadMoreEnable");
            ListView.ItemTemplate = new DataTemplate(new OrderItemTemplate { root = this }.LoadDataTemplate);
            listGrid.Children.Add(ListView);

            EmptyView.Spacing = 10;
            EmptyView.HorizontalOptions = LayoutOptions.CenterAndExpand;
            EmptyView.VerticalOptions = LayoutOptions.CenterAndExpand;
            EmptyView.SetBinding(IsVisibleProperty, new Binding("ItemsSource.Count",
                converter: (IValueConverter)FindStaticResource("ValueEqualsConverter"),
                converterParameter: "0"));
            EmptyView.Children.Add(new Image
            {
                Source = "ICON_NODATA",
                HorizontalOptions = LayoutOptions.CenterAndExpand
            });
            EmptyView.Children.Add(new Label
            {
                Text = (string)((IMarkupExtension)new LocalizationExtension { Text = "Common_ListView_Nodata" }).ProvideValue(null),
                TextColor = Color.FromHex("#CCCCCC"),
                FontSize = (double)((IMarkupExtension)new AutoZoomExtension { Value = "12" }).ProvideValue(null),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            });
            listGrid.Children.Add(EmptyView);

            contentGrid.Children.Add(listGrid);
            rootGrid.Children.Add(contentGrid);

            var header = new StackLayout
            {
                BackgroundColor = (Color)FindStaticResource("NormalBgColor"),
                Orientation = StackOrientation.Horizontal,
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(16, 0),
                Spacing = 0
            };

            var closeButton = new ImageButton
            {
                Source = "ICON_PAGE_CLOSE",
                VerticalOptions = LayoutOptions.Start,
                Padding = new Thickness(0, 7, 0, 0)
            };
            closeButton.SetBinding(ImageButton.CommandProperty, "BackCommand");
            closeButton.Margin = new Thickness(0);
            header.Children.Add(closeButton);

            searchEntry.HorizontalOptions = LayoutOptions.FillAndExpand;
            searchEntry.VerticalOptions = LayoutOptions.Center;
            searchEntry.Margin = new Thickness(12, 0);
            searchEntry.SetValue(SearchEntry.PlaceholderProperty, "客户名称/产品名称/代码/订单号/制单人");
            searchEntry.SetValue(SearchEntry.SearchBackgroundColorProperty, Color.White);
            searchEntry.SetBinding(SearchEntry.TextProperty, "SearchText", BindingMode.TwoWay);
            searchEntry.SetBinding(SearchEntry.SearchCommandProperty, "SearchCommand");
            searchEntry.SetBinding(SearchEntry.SearchTypesProperty, "SearchTypes");
            var textClearedBehavior = new EventToCommandBehavior();
            textClearedBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "TextCleared");
            textClearedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "RefreshCommand");
            searchEntry.Behaviors.Add(textClearedBehavior);
            header.Children.Add(searchEntry);

            FilterButton.Source = "FILTER_OFF";
            FilterButton.Aspect = Aspect.AspectFit;
            FilterButton.VerticalOptions = LayoutOptions.Start;
            FilterButton.Margin = new Thickness(0, 5, 0, 0);
            FilterButton.Clicked += FilterClicked;
            var filterOpenTrigger = new DataTrigger(typeof(ImageButton))
            {
                Binding = new Binding("IsFilterOpen"),
                Value = "True"
            };
            filterOpenTrigger.Setters.Add(new Setter { Property = ImageButton.SourceProperty, Value = (ImageSource)"FILTER_ON" });
            FilterButton.Triggers.Add(filterOpenTrigger);
            header.Children.Add(FilterButton);

            rootGrid.Children.Add(header);

            var filterLayout = new FilterContentLayout();
            filterLayout.SetBinding(FilterContentLayout.CommitCommandProperty, "CommitQueryCommand");
            filterLayout.SetBinding(FilterContentLayout.ResetCommandProperty, "ResetQueryCommand");
            filterLayout.SetBinding(FilterMaskLayout.IsOpenProperty, "IsFilterOpen");
            filterLayout.SetValue(VisualElement.BackgroundColorProperty, Color.Transparent);
            Grid.SetRow(filterLayout, 1);
            filterLayout.SetValue(FilterContentLayout.ContentTemplateProperty, new DataTemplate(new DateFilterTemplate().LoadDataTemplate));
            rootGrid.Children.Add(filterLayout);

            Content = rootGrid;
        }

        /// <summary>
        /// Checks the page resources first and then the application resources, and returns null if
        /// neither has the key.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources.TryGetValue(key, out object value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }
    }
}
