/*
 * Builds a three-tab price approval list in code and binds it to a PriceAuditListViewModel created
 * during construction. Header buttons pass their column as a string to ChangeTabCommand. The
 * hidden-strip TabView binds its selection two-way to TabIndex. Every tab's list shares one item
 * template, and searching, clearing or item appearance runs that tab's load command.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using LanvoBex.Mobile.Core.Views.Base;
using System.Collections.Generic;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.CommunityToolkit.UI.Views;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class PriceAuditListPage : ContentPage
    {
        /// <summary>
        /// Both constructors run this one, so BindingContext is set before the backAction overload
        /// casts it.
        /// </summary>
        public PriceAuditListPage()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Opened from the home page's web functions: backAction tells the web page when the list
        /// is left.
        /// </summary>
        public PriceAuditListPage(System.Action backAction) : this()
        {
            ((PriceAuditListViewModel)BindingContext).backAction = backAction;
        }

        /// <summary>
        /// Loads the first tab (pending approvals) when the page is shown.
        /// </summary>
        private void OnPageLoaded(object sender, System.EventArgs e)
        {
            ((PriceAuditListViewModel)BindingContext).TabChangedCommand.Execute(new TabSelectionChangedEventArgs { NewPosition = 0 });
        }

        private void InitializeComponent()
        {
            object primaryColor = Application.Current.Resources["PrimaryColor"];

            Title = "价格审批列表";
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            BackgroundColor = Color.White;
            BindingContext = new PriceAuditListViewModel();

            var lifecycleEffect = new LifecycleEffect();
            lifecycleEffect.Loaded += OnPageLoaded;
            Effects.Add(lifecycleEffect);

            var operateButtonWidth1 = new OnPlatform<double>();
            operateButtonWidth1.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = "74" });
            operateButtonWidth1.Platforms.Add(new On { Platform = new List<string> { "Android" }, Value = "60" });
            Resources.Add("OperateButtonWidth1", (double)operateButtonWidth1);

            var operateButtonWidth2 = new OnPlatform<double>();
            operateButtonWidth2.Platforms.Add(new On { Platform = new List<string> { "iOS" }, Value = "102" });
            operateButtonWidth2.Platforms.Add(new On { Platform = new List<string> { "Android" }, Value = "88" });
            Resources.Add("OperateButtonWidth2", (double)operateButtonWidth2);

            var tabButtonNormalStyle = new Style(typeof(Button));
            tabButtonNormalStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 32d });
            tabButtonNormalStyle.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(0) });
            tabButtonNormalStyle.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = 14d });
            tabButtonNormalStyle.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = Color.FromHex("#999") });
            Resources.Add("TabButtonNormalStyle", tabButtonNormalStyle);

            var tabButtonActiveStyle = new Style(typeof(Button));
            tabButtonActiveStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 32d });
            tabButtonActiveStyle.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(0) });
            tabButtonActiveStyle.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = 16d });
            tabButtonActiveStyle.Setters.Add(new Setter { Property = Button.FontAttributesProperty, Value = FontAttributes.Bold });
            tabButtonActiveStyle.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = primaryColor });
            Resources.Add("TabButtonActiveStyle", tabButtonActiveStyle);

            var showProductButtonStyle = new Style(typeof(Label));
            showProductButtonStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = primaryColor });
            showProductButtonStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 12d });
            showProductButtonStyle.Setters.Add(new Setter { Property = Label.PaddingProperty, Value = new Thickness(0) });
            showProductButtonStyle.Setters.Add(new Setter { Property = Label.TextProperty, Value = "点击查看更多产品" });
            showProductButtonStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.CenterAndExpand });
            Resources.Add("ShowProductButtonStyle", showProductButtonStyle);

            var operateButtonStyle = new Style(typeof(Button));
            operateButtonStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 28d });
            operateButtonStyle.Setters.Add(new Setter { Property = VisualElement.MinimumWidthRequestProperty, Value = 0d });
            operateButtonStyle.Setters.Add(new Setter { Property = Button.CornerRadiusProperty, Value = 14 });
            operateButtonStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#F6F6F8") });
            operateButtonStyle.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = 14d });
            operateButtonStyle.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = Color.FromHex("#333") });
            operateButtonStyle.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(16, 0, 16, 0) });
            operateButtonStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.EndAndExpand });
            Resources.Add("OperateButtonStyle", operateButtonStyle);

            var listViewStyle = new Style(typeof(ListView));
            listViewStyle.Setters.Add(new Setter { Property = ListView.HasUnevenRowsProperty, Value = true });
            listViewStyle.Setters.Add(new Setter { Property = ListView.SelectionModeProperty, Value = ListViewSelectionMode.None });
            listViewStyle.Setters.Add(new Setter { Property = ListView.SeparatorVisibilityProperty, Value = SeparatorVisibility.None });
            listViewStyle.Setters.Add(new Setter { Property = ListView.IsPullToRefreshEnabledProperty, Value = true });
            Resources.Add("ListViewStyle", listViewStyle);

            var productItemTemplate = LoadDataTemplate();
            Resources.Add("ProductItemDataTemplate", productItemTemplate);

            var priceAuditItemTemplate = CreateAuditItemTemplate();
            Resources.Add("PriceAuditItemDataTemplate", priceAuditItemTemplate);

            var rootGrid = new Grid { RowSpacing = 0 };
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(44) });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            rootGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Star });

            var toolBar = new NeoBaseToolBar { BackgroundColor = Color.White };
            toolBar.SetBinding(NeoBaseToolBar.TitleProperty, new Binding("Title", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
            toolBar.SetBinding(NeoBaseToolBar.BackCommandProperty, "BackCommand");
            rootGrid.Children.Add(toolBar);

            var tabHeaderGrid = new Grid { BackgroundColor = Color.White };
            Grid.SetRow(tabHeaderGrid, 1);
            tabHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            tabHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            tabHeaderGrid.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });
            tabHeaderGrid.RowDefinitions.Add(new RowDefinition { Height = GridLength.Auto });
            tabHeaderGrid.RowDefinitions.Add(new RowDefinition { Height = new GridLength(3) });

            Button CreateTabButton(int column, string text)
            {
                var button = new Button
                {
                    BackgroundColor = Color.Transparent,
                    BorderWidth = 0,
                    CommandParameter = column.ToString(),
                    Style = tabButtonNormalStyle,
                    Text = text
                };
                Grid.SetColumn(button, column);
                button.SetBinding(Button.CommandProperty, "ChangeTabCommand");

                var activeTrigger = new DataTrigger(typeof(Button))
                {
                    Binding = new Binding("TabIndex"),
                    Value = column.ToString()
                };
                activeTrigger.Setters.Add(new Setter { Property = VisualElement.StyleProperty, Value = tabButtonActiveStyle });
                button.Triggers.Add(activeTrigger);
                return button;
            }

            tabHeaderGrid.Children.Add(CreateTabButton(0, "待审批"));
            tabHeaderGrid.Children.Add(CreateTabButton(1, "已审批"));
            tabHeaderGrid.Children.Add(CreateTabButton(2, "已作废"));

            var tabIndicator = new BoxView
            {
                BackgroundColor = (Color)primaryColor,
                CornerRadius = 1.5,
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                WidthRequest = 20
            };
            Grid.SetRow(tabIndicator, 1);
            tabIndicator.SetBinding(Grid.ColumnProperty, "TabIndex");
            tabHeaderGrid.Children.Add(tabIndicator);

            rootGrid.Children.Add(tabHeaderGrid);

            TabViewItem CreateTabItem(string text, string isRefreshingPath, string itemsPath, string refreshCommandPath, string loadCommandPath, string keywordPath, string isLoadingPath)
            {
                var listView = new ListView(ListViewCachingStrategy.RecycleElementAndDataTemplate)
                {
                    BackgroundColor = Color.FromHex("#F5F5F5"),
                    ItemTemplate = priceAuditItemTemplate,
                    Style = listViewStyle
                };
                listView.SetBinding(ListView.IsRefreshingProperty, isRefreshingPath);
                listView.SetBinding(ListView.ItemsSourceProperty, itemsPath);
                listView.SetBinding(ListView.RefreshCommandProperty, refreshCommandPath);

                var searchEntry = new SearchEntry { Margin = new Thickness(8, 8, 8, 4) };
                searchEntry.SetBinding(SearchEntry.CancelCommandProperty, loadCommandPath);
                searchEntry.SetValue(SearchEntry.PlaceholderProperty, "搜索客户名称/代码");
                searchEntry.SetValue(SearchEntry.SearchBackgroundColorProperty, Color.White);
                searchEntry.SetBinding(SearchEntry.SearchCommandProperty, loadCommandPath);
                searchEntry.SetBinding(SearchEntry.TextProperty, keywordPath);

                var textClearedBehavior = new Xamarin.CommunityToolkit.Behaviors.EventToCommandBehavior();
                textClearedBehavior.SetBinding(Xamarin.CommunityToolkit.Behaviors.EventToCommandBehavior.CommandProperty, loadCommandPath);
                textClearedBehavior.SetValue(Xamarin.CommunityToolkit.Behaviors.EventToCommandBehavior.EventNameProperty, "TextCleared");
                searchEntry.Behaviors.Add(textClearedBehavior);

                var headerGrid = new Grid();
                headerGrid.Children.Add(searchEntry);
                listView.Header = headerGrid;

                var itemAppearingBehavior = new LanvoBex.Mobile.Component.Behaviors.EventToCommandBehavior();
                itemAppearingBehavior.SetBinding(LanvoBex.Mobile.Component.Behaviors.EventToCommandBehavior.CommandProperty, loadCommandPath);
                itemAppearingBehavior.SetValue(LanvoBex.Mobile.Component.Behaviors.EventToCommandBehavior.EventNameProperty, "ItemAppearing");
                listView.Behaviors.Add(itemAppearingBehavior);

                var loadingIndicator = new ActivityIndicator
                {
                    HorizontalOptions = LayoutOptions.CenterAndExpand,
                    VerticalOptions = LayoutOptions.CenterAndExpand
                };
                loadingIndicator.SetBinding(ActivityIndicator.IsRunningProperty, isLoadingPath);
                loadingIndicator.SetBinding(VisualElement.IsVisibleProperty, isLoadingPath);

                var footerGrid = new Grid();
                footerGrid.Children.Add(loadingIndicator);
                listView.Footer = footerGrid;

                var tabItem = new TabViewItem { Text = text };
                tabItem.Content = listView;
                return tabItem;
            }

            var tabView = new TabView
            {
                IsSwipeEnabled = false,
                IsTabStripVisible = false
            };
            Grid.SetRow(tabView, 2);
            tabView.SetBinding(TabView.SelectedIndexProperty, "TabIndex", BindingMode.TwoWay);

            var tabChangedBehavior = new Xamarin.CommunityToolkit.Behaviors.EventToCommandBehavior();
            tabChangedBehavior.SetBinding(Xamarin.CommunityToolkit.Behaviors.EventToCommandBehavior.CommandProperty, "TabChangedCommand");
            tabChangedBehavior.SetValue(Xamarin.CommunityToolkit.Behaviors.EventToCommandBehavior.EventNameProperty, "SelectionChanged");
            tabView.Behaviors.Add(tabChangedBehavior);

            tabView.TabItems.Add(CreateTabItem("待审批", "IsRefreshingPendingItems", "PendingItems", "RefreshPendingItemsCommand", "LoadPendingItemsCommand", "PendingKeyword", "IsLoadingPendingItems"));
            tabView.TabItems.Add(CreateTabItem("已审批", "IsRefreshingCompletedItems", "CompletedItems", "RefreshCompletedItemsCommand", "LoadCompletedItemsCommand", "CompletedKeyword", "IsLoadingCompletedItems"));
            tabView.TabItems.Add(CreateTabItem("已作废", "IsRefreshingAvoidItems", "AvoidItems", "RefreshAvoidItemsCommand", "LoadAvoidItemsCommand", "AvoidKeyword", "IsLoadingAvoidItems"));

            rootGrid.Children.Add(tabView);

            Content = rootGrid;
        }
    }
}
