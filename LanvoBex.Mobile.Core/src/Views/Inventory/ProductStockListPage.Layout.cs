/*
 * Builds the whole stock query page in code. The top is a shadowed header holding a back button, a
 * search entry, a distributor picker row and a three-cell filter bar. Below it sits a
 * pull-to-refresh list with a totals card as its header and an empty or loading footer, and three
 * filter panels are layered over the list. Every control reaches data and actions only through
 * binding path strings resolved against the ProductStockListViewModel that InitializeComponent
 * assigns, so renaming a view model property or command silently breaks the matching binding here.
 * Styles, colors and converters are looked up through FindResource, which checks the page's
 * resources before the application's.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Component.Widget;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Effects;
using LanvoBex.Mobile.Core.ViewModels.Inventory;
using Xamarin.CommunityToolkit.Behaviors;
using Xamarin.CommunityToolkit.Effects;

namespace LanvoBex.Mobile.Core.Views.Inventory
{
    public partial class ProductStockListPage : Base.BasePage
    {
        /// <summary>
        /// Shared tooltip text for both total captions in the list header. It is attached by
        /// CreateTotalCaption and only takes effect when IsDistributorUser enables the tooltip.
        /// </summary>
        private const string AvailableStockTips = "ㆍ当选择的仓库是车销仓时，可用库存不含新建和审核中的单据。\nㆍ当选择的仓库是非车销仓时，可用库存含新建和审核中的单据。";

        /// <summary>
        /// Stands in for a XAML-generated InitializeComponent. It sets page chrome (title, iOS safe
        /// area, white status bar and background) and hooks HandlePageLoaded to the lifecycle
        /// effect's Loaded event. It creates a fresh view model per page instance and lays out a
        /// two-row grid: the header row sizes to its content and the content row takes all
        /// remaining height.
        /// </summary>
        private void InitializeComponent()
        {
            this.Title = "库存查询";
            this.SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            this.SetValue(StatusBarEffect.ColorProperty, Color.White);
            this.BackgroundColor = Color.White;

            var lifecycleEffect = new LifecycleEffect();
            lifecycleEffect.Loaded += this.HandlePageLoaded;
            this.Effects.Add(lifecycleEffect);

            this.BindingContext = new ProductStockListViewModel();

            var rootGrid = new Grid { RowSpacing = 0 };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var header = CreateHeader();
            Grid.SetRow(header, 0);
            rootGrid.Children.Add(header);

            var content = CreateContent();
            Grid.SetRow(content, 1);
            rootGrid.Children.Add(content);

            this.Content = rootGrid;
        }

        private View CreateHeader()
        {
            // Header container; its children stack vertically with no gaps: search bar,
            // distributor row, divider, filter bar.
            var header = new StackLayout
            {
                BackgroundColor = Color.White,
                Spacing = 0
            };
            // The shadow is configured through ShadowEffect attached properties (black, opacity
            // 0.8, radius 5) rather than a native property, so it depends on that effect being
            // applied to the element.
            header.SetValue(ShadowEffect.ColorProperty, Color.Black);
            header.SetValue(ShadowEffect.OpacityProperty, 0.8);
            header.SetValue(ShadowEffect.RadiusProperty, 5d);

            // Search bar
            var searchBar = new Grid { HeightRequest = 44 };
            // Three columns: a fixed 44-wide slot for the back button, a star column for the
            // search entry and an 8-wide right gutter.
            searchBar.ColumnDefinitions.Add(new ColumnDefinition { Width = 44 });
            searchBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            searchBar.ColumnDefinitions.Add(new ColumnDefinition { Width = 8 });

            // No column is set, so the button sits in column 0, matching the 44-wide column and
            // its own 44x44 request.
            var backButton = new ImageButton
            {
                Padding = new Thickness(12, 0),
                HeightRequest = 44,
                HorizontalOptions = LayoutOptions.StartAndExpand,
                Source = "ICON_BACK",
                VerticalOptions = LayoutOptions.FillAndExpand,
                WidthRequest = 44
            };
            backButton.SetBinding(ImageButton.CommandProperty, "BackCommand");
            searchBar.Children.Add(backButton);

            // Typed text flows two-way into Keyword, so the view model always reads the current
            // text when SearchCommand runs.
            var searchEntry = new SearchEntry { VerticalOptions = LayoutOptions.CenterAndExpand };
            Grid.SetColumn(searchEntry, 1);
            searchEntry.SetValue(SearchEntry.PlaceholderProperty, "产品名称/代码模糊查询");
            searchEntry.SetBinding(SearchEntry.SearchCommandProperty, "SearchCommand");
            searchEntry.SetBinding(SearchEntry.TextProperty, "Keyword", BindingMode.TwoWay);
            // SearchCommand is reached three ways: the entry's own search action, the
            // stopped-typing command after the 300 threshold, and the TextCleared event through
            // the behavior below. All three paths query with whatever Keyword holds at that
            // moment.
            searchEntry.SetValue(SearchEntry.StoppedTypingTimeThresholdProperty, 300);
            searchEntry.SetBinding(SearchEntry.StoppedTypingCommandProperty, "SearchCommand");
            var textClearedBehavior = new EventToCommandBehavior { EventName = "TextCleared" };
            textClearedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "SearchCommand");
            searchEntry.Behaviors.Add(textClearedBehavior);
            searchBar.Children.Add(searchEntry);

            header.Children.Add(searchBar);

            // Distributor selection
            var distributorRow = new Grid
            {
                Padding = new Thickness(16, 0),
                HeightRequest = 48
            };
            // The distributor row and the divider below it bind IsVisible to IsGroupUser
            // separately. Both must stay bound to the same path or a stray divider shows.
            distributorRow.SetBinding(VisualElement.IsVisibleProperty, "IsGroupUser");
            // A tap anywhere on the row runs ShowChoosePageCommand with the fixed string
            // "Distributor" as its parameter.
            var chooseDistributorTap = new TapGestureRecognizer
            {
                NumberOfTapsRequired = 1,
                CommandParameter = "Distributor"
            };
            chooseDistributorTap.SetBinding(TapGestureRecognizer.CommandProperty, "ShowChoosePageCommand");
            distributorRow.GestureRecognizers.Add(chooseDistributorTap);

            // Read-only and input-transparent, so a tap falls through to the row's gesture
            // recognizer instead of focusing or editing. The entry only displays DistributorName
            // and the placeholder when it is empty.
            var distributorEntry = new Entry
            {
                IsReadOnly = true,
                Placeholder = "选择经销商",
                InputTransparent = true,
                FontSize = 16,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                PlaceholderColor = Color.FromHex("#CCCCCC")
            };
            distributorEntry.SetBinding(Entry.TextProperty, "DistributorName");
            distributorEntry.Effects.Add(new LanvoBex.Mobile.Core.Effects.RemoveBorderEffect());
            distributorRow.Children.Add(distributorEntry);

            header.Children.Add(distributorRow);

            var distributorDivider = new BoxView();
            distributorDivider.SetBinding(VisualElement.IsVisibleProperty, "IsGroupUser");
            distributorDivider.Style = FindResource<Style>("StyleDivider");
            header.Children.Add(distributorDivider);

            // Filter bar
            var filterBar = new Grid
            {
                Margin = new Thickness(16, 6),
                HeightRequest = 36
            };
            // Five columns: three equal star cells at columns 0, 2 and 4 for warehouse, product
            // line and brand, separated by 1-wide divider columns at 1 and 3.
            filterBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            filterBar.ColumnDefinitions.Add(new ColumnDefinition { Width = 1 });
            filterBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            filterBar.ColumnDefinitions.Add(new ColumnDefinition { Width = 1 });
            filterBar.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var firstDivider = CreateFilterDivider();
            Grid.SetColumn(firstDivider, 1);
            filterBar.Children.Add(firstDivider);

            var secondDivider = CreateFilterDivider();
            Grid.SetColumn(secondDivider, 3);
            filterBar.Children.Add(secondDivider);

            var warehouseLabel = CreateFilterLabel();
            warehouseLabel.SetBinding(Label.TextProperty, "SelectedWarehouseName");
            // The warehouse label shows the selected name and turns primary-colored only while its
            // panel is open. The product line and brand labels below have fixed text and get two
            // triggers, so they are highlighted when their panel is open or when a selection
            // exists.
            warehouseLabel.Triggers.Add(CreatePrimaryColorTrigger("ShowWarehouseFilter"));
            // Arguments are the label, the open-state path that flips the arrow icon, and the
            // command the cell's tap runs.
            var warehouseCell = CreateFilterCell(warehouseLabel, "ShowWarehouseFilter", "ShowWarehouseFilterCommand");
            Grid.SetColumn(warehouseCell, 0);
            filterBar.Children.Add(warehouseCell);

            var productLineLabel = CreateFilterLabel();
            productLineLabel.Text = "产线品类";
            productLineLabel.Triggers.Add(CreatePrimaryColorTrigger("ShowProductLineFilter"));
            productLineLabel.Triggers.Add(CreatePrimaryColorTrigger("HasProductLineSelected"));
            var productLineCell = CreateFilterCell(productLineLabel, "ShowProductLineFilter", "ShowProductLineCommand");
            Grid.SetColumn(productLineCell, 2);
            filterBar.Children.Add(productLineCell);

            var brandLabel = CreateFilterLabel();
            brandLabel.Text = "品牌";
            brandLabel.Triggers.Add(CreatePrimaryColorTrigger("ShowBrandFilter"));
            brandLabel.Triggers.Add(CreatePrimaryColorTrigger("HasProductBrandSelected"));
            var brandCell = CreateFilterCell(brandLabel, "ShowBrandFilter", "ShowBrandCommand");
            Grid.SetColumn(brandCell, 4);
            filterBar.Children.Add(brandCell);

            header.Children.Add(filterBar);

            return header;
        }

        /// <summary>
        /// Short 16-high vertical rule, centered in its filter bar column; its look comes from the
        /// shared StyleDivider style.
        /// </summary>
        private BoxView CreateFilterDivider()
        {
            return new BoxView
            {
                HeightRequest = 16,
                Style = FindResource<Style>("StyleDivider"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
        }

        /// <summary>
        /// Filter text truncates at the tail so long names such as a warehouse name cannot push the
        /// arrow out of its auto column.
        /// </summary>
        private Label CreateFilterLabel()
        {
            return new Label
            {
                LineBreakMode = LineBreakMode.TailTruncation,
                TextColor = Color.FromHex("#333333"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
        }

        /// <summary>
        /// Returns a trigger that sets the label's text color to PrimaryColor while the bound value
        /// equals "True". The color is resolved once, here; if the resource is absent, FindResource
        /// yields default(Color).
        /// </summary>
        private DataTrigger CreatePrimaryColorTrigger(string bindingPath)
        {
            var trigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding(bindingPath),
                Value = "True"
            };
            trigger.Setters.Add(new Setter
            {
                Property = Label.TextColorProperty,
                Value = FindResource<Color>("PrimaryColor")
            });
            return trigger;
        }

        /// <summary>
        /// Builds one filter cell: a star column for the label and an auto column for the arrow.
        /// The tap recognizer is on the whole cell, so tapping either the text or the arrow runs
        /// the command.
        /// </summary>
        private Grid CreateFilterCell(Label label, string showFilterPath, string commandPath)
        {
            var cell = new Grid();
            cell.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            cell.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });

            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tap.SetBinding(TapGestureRecognizer.CommandProperty, commandPath);
            cell.GestureRecognizers.Add(tap);

            // The label is left in column 0 by default.
            cell.Children.Add(label);

            // The arrow shows the closed icon until the showFilterPath value is true, when the
            // trigger swaps in the expanded icon. Once the value turns false again the trigger's
            // setter is undone and the closed source returns.
            var arrow = new Image { Source = "ICON_ARROW_CLOSE" };
            Grid.SetColumn(arrow, 1);
            var arrowTrigger = new DataTrigger(typeof(Image))
            {
                Binding = new Binding(showFilterPath),
                Value = "True"
            };
            arrowTrigger.Setters.Add(new Setter
            {
                Property = Image.SourceProperty,
                Value = ImageSource.FromFile("ICON_ARROW_EXPAND")
            });
            arrow.Triggers.Add(arrowTrigger);
            cell.Children.Add(arrow);

            return cell;
        }

        private View CreateContent()
        {
            // A bottom margin of -40 stretches the grid 40 units past its row, while the 40 bottom
            // padding keeps children inside the original bounds. Only the PageBackgroundColor fill
            // extends into that strip.
            var contentGrid = new Grid
            {
                Margin = new Thickness(0, 0, 0, -40),
                Padding = new Thickness(0, 0, 0, 40),
                BackgroundColor = FindResource<Color>("PageBackgroundColor")
            };

            // Uneven rows let each templated cell size itself. Pull-to-refresh runs
            // RefreshCommand, and IsRefreshing is bound so the view model controls when the
            // spinner stops.
            var listView = new ListView
            {
                BackgroundColor = FindResource<Color>("PageBackgroundColor"),
                HasUnevenRows = true,
                IsPullToRefreshEnabled = true
            };
            listView.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
            listView.SetBinding(ListView.ItemsSourceProperty, "Items");
            listView.RefreshAllowed = true;
            listView.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            listView.RefreshControlColor = FindResource<Color>("PrimaryColor");
            // Rows cannot be selected and no separators are drawn; each row's template supplies
            // its own look.
            listView.SelectionMode = ListViewSelectionMode.None;
            listView.SeparatorVisibility = SeparatorVisibility.None;

            // LoadCommand runs for every row that appears, not only the last, so any decision
            // about fetching more belongs to the command.
            var itemAppearingBehavior = new EventToCommandBehavior { EventName = "ItemAppearing" };
            itemAppearingBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "LoadCommand");
            listView.Behaviors.Add(itemAppearingBehavior);

            listView.Header = CreateListHeader();
            // The LoadItemTemplate method group is the template factory, called each time the list
            // needs a new cell.
            listView.ItemTemplate = new DataTemplate(LoadItemTemplate);
            listView.Footer = CreateListFooter();

            contentGrid.Children.Add(listView);

            // The three filter views share the list's grid cell and are added after it, so they
            // draw on top of the list. Each one's open state follows its Show*Filter property, and
            // its commit and reset actions go to the paired commands.
            contentGrid.Children.Add(ConfigureFilterView(new StockQueryWarehouseFilterView(), "QueryWarehouseCommand", "ShowWarehouseFilter", "ResetWarehouseCommand"));
            contentGrid.Children.Add(ConfigureFilterView(new StockQueryProductLineFilterView(), "QueryProductLineCommand", "ShowProductLineFilter", "ResetProductLineCommand"));
            contentGrid.Children.Add(ConfigureFilterView(new StockQueryBrandFilterView(), "QueryBrandCommand", "ShowBrandFilter", "ResetBrandCommand"));

            return contentGrid;
        }

        /// <summary>
        /// Uses FilterContentLayout and FilterMaskLayout attached properties, so any View can be
        /// passed in. It returns the same instance for inline use, with a transparent background
        /// and RunAnimation switched off.
        /// </summary>
        private static View ConfigureFilterView(View filterView, string commitCommandPath, string isOpenPath, string resetCommandPath)
        {
            filterView.BackgroundColor = Color.Transparent;
            filterView.SetBinding(FilterContentLayout.CommitCommandProperty, commitCommandPath);
            filterView.SetBinding(FilterMaskLayout.IsOpenProperty, isOpenPath);
            filterView.SetBinding(FilterContentLayout.ResetCommandProperty, resetCommandPath);
            filterView.SetValue(FilterMaskLayout.RunAnimationProperty, false);
            return filterView;
        }

        /// <summary>
        /// Totals card: row 0 holds the captions and row 1 the bound values. The left column shows
        /// quantity, the right shows weight, and a 1-wide divider spans both rows between them.
        /// </summary>
        private View CreateListHeader()
        {
            var totals = new Grid { Padding = new Thickness(0, 16) };
            totals.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            totals.ColumnDefinitions.Add(new ColumnDefinition { Width = 1 });
            totals.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            totals.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            totals.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });

            var divider = new BoxView();
            Grid.SetRowSpan(divider, 2);
            Grid.SetColumn(divider, 1);
            divider.Style = FindResource<Style>("StyleDivider");
            totals.Children.Add(divider);

            var quantityCaption = CreateTotalCaption("可用库存数量合计");
            Grid.SetRow(quantityCaption, 0);
            Grid.SetColumn(quantityCaption, 0);
            totals.Children.Add(quantityCaption);

            var quantityValue = CreateTotalValue("TotalAvailableQuantity");
            Grid.SetRow(quantityValue, 1);
            Grid.SetColumn(quantityValue, 0);
            totals.Children.Add(quantityValue);

            var weightCaption = CreateTotalCaption("可用库存重量合计(吨)");
            Grid.SetRow(weightCaption, 0);
            Grid.SetColumn(weightCaption, 2);
            totals.Children.Add(weightCaption);

            var weightValue = CreateTotalValue("TotalAvailableWeight");
            Grid.SetRow(weightValue, 1);
            Grid.SetColumn(weightValue, 2);
            totals.Children.Add(weightValue);

            // The frame's 80 height plus its 8 top and 4 bottom margins equals the 92 height of
            // the wrapping grid.
            var card = new Frame
            {
                Margin = new Thickness(8, 8, 8, 4),
                Padding = new Thickness(0),
                BackgroundColor = Color.White,
                CornerRadius = 4,
                HasShadow = false,
                HeightRequest = 80,
                Content = totals
            };

            var header = new Grid { HeightRequest = 92 };
            header.Children.Add(card);
            return header;
        }

        /// <summary>
        /// Caption with text and a tips icon laid out horizontally. It carries a tooltip effect
        /// with the fixed AvailableStockTips text, and the tooltip and icon only become active when
        /// IsDistributorUser is true. Tapping the caption raises HandleTipsTapped.
        /// </summary>
        private StackLayout CreateTotalCaption(string text)
        {
            var caption = new StackLayout
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Orientation = StackOrientation.Horizontal
            };
            caption.SetValue(TooltipEffect.ArrowProperty, TooltipArrowPosition.None);
            caption.SetValue(TooltipEffect.BackgroundColorProperty, Color.Black);
            caption.SetBinding(TooltipEffect.HasTooltipProperty, "IsDistributorUser");
            caption.SetValue(TooltipEffect.PositionProperty, TooltipPosition.Bottom);
            caption.SetValue(TooltipEffect.TextProperty, AvailableStockTips);
            caption.SetValue(TooltipEffect.TextAlignProperty, TextAlignment.Start);
            caption.SetValue(TooltipEffect.TextColorProperty, Color.White);

            var tipsTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tipsTap.Tapped += this.HandleTipsTapped;
            caption.GestureRecognizers.Add(tipsTap);

            caption.Children.Add(new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 12,
                Text = text,
                TextColor = Color.FromHex("#666666"),
                VerticalOptions = LayoutOptions.CenterAndExpand
            });

            var tipsIcon = new Image { Source = "ICON_TIPS" };
            tipsIcon.SetBinding(VisualElement.IsVisibleProperty, "IsDistributorUser");
            caption.Children.Add(tipsIcon);

            return caption;
        }

        /// <summary>
        /// Large primary-colored total. The bound value passes through EmptyStringConverter before
        /// it becomes the label's text.
        /// </summary>
        private Label CreateTotalValue(string bindingPath)
        {
            var value = new Label
            {
                FontAttributes = FontAttributes.Bold,
                FontSize = 20,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            value.SetBinding(Label.TextProperty, new Binding(bindingPath, converter: FindResource<IValueConverter>("EmptyStringConverter")));
            value.TextColor = FindResource<Color>("PrimaryColor");
            return value;
        }

        /// <summary>
        /// Footer grid where the empty view and the loading-more view share one cell. Both start
        /// hidden and are shown only by their MultiTriggers, which fire only when every condition
        /// matches.
        /// </summary>
        private View CreateListFooter()
        {
            var footer = new Grid();

            // Shown when there is nothing to display
            var emptyView = new StackLayout
            {
                Padding = new Thickness(0, 120, 0, 0),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                IsVisible = false,
                Spacing = 10,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            // The empty state shows only when Items.Count is 0 and neither IsBusy nor IsRefreshing
            // is true. For example, with 0 items and IsBusy true it stays hidden.
            var emptyTrigger = new MultiTrigger(typeof(StackLayout));
            emptyTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("Items.Count"), Value = "0" });
            emptyTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("IsBusy"), Value = "False" });
            emptyTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("IsRefreshing"), Value = "False" });
            emptyTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            emptyView.Triggers.Add(emptyTrigger);

            emptyView.Children.Add(new Image
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Source = "ICON_NODATA"
            });

            emptyView.Children.Add(new Label
            {
                FontSize = 12,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                Text = "没有可显示的数据",
                TextColor = Color.FromHex("#CCCCCC")
            });

            // The button runs SearchCommand with the fixed parameter "End" and binds IsVisible to
            // the inverse of IsBusy through BooleanInverseConverter.
            var refreshButton = new Button
            {
                Margin = new Thickness(16),
                BackgroundColor = Color.Transparent,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            refreshButton.SetBinding(Button.CommandProperty, "SearchCommand");
            refreshButton.CommandParameter = "End";
            refreshButton.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBusy", converter: FindResource<IValueConverter>("BooleanInverseConverter")));
            refreshButton.Text = "刷新数据";
            refreshButton.TextColor = FindResource<Color>("PrimaryColor");
            emptyView.Children.Add(refreshButton);

            var emptyBusyIndicator = new ActivityIndicator
            {
                Margin = new Thickness(16),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            emptyBusyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            emptyBusyIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
            emptyView.Children.Add(emptyBusyIndicator);

            footer.Children.Add(emptyView);

            // Shown while more items are loading
            var loadingMoreView = new StackLayout
            {
                Margin = new Thickness(16),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                IsVisible = false,
                Orientation = StackOrientation.Horizontal
            };
            // Loading-more shows when NumberGreaterThanConverter reports Items.Count above "0" and
            // IsBusy is true. With 20 items and IsBusy true it appears under the list; with 0
            // items it stays hidden whatever IsBusy is.
            var loadingTrigger = new MultiTrigger(typeof(StackLayout));
            loadingTrigger.Conditions.Add(new BindingCondition
            {
                Binding = new Binding("Items.Count", converter: FindResource<IValueConverter>("NumberGreaterThanConverter"), converterParameter: "0"),
                Value = "True"
            });
            loadingTrigger.Conditions.Add(new BindingCondition { Binding = new Binding("IsBusy"), Value = "True" });
            loadingTrigger.Setters.Add(new Setter { Property = VisualElement.IsVisibleProperty, Value = true });
            loadingMoreView.Triggers.Add(loadingTrigger);

            var loadingIndicator = new ActivityIndicator
            {
                HeightRequest = 16,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 16
            };
            loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, "IsBusy");
            loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, "IsBusy");
            loadingMoreView.Children.Add(loadingIndicator);

            loadingMoreView.Children.Add(new Label
            {
                Text = "正在加载...",
                VerticalOptions = LayoutOptions.CenterAndExpand
            });

            footer.Children.Add(loadingMoreView);

            return footer;
        }

        /// <summary>
        /// Looks in the page's own Resources first, then in Application.Current's. If
        /// Application.Current is null, the ?. result is null, == true is false and the fallback is
        /// skipped. A missing key returns default(T): null for styles and converters,
        /// default(Color) for colors. A key whose value is of another type makes the cast throw.
        /// </summary>
        private T FindResource<T>(string key)
        {
            if (this.Resources.TryGetValue(key, out var value)
                || Application.Current?.Resources.TryGetValue(key, out value) == true)
            {
                return (T)value;
            }

            return default;
        }
    }
}
