/*
 * Builds the order flow status page in code: InitializeComponent creates the view model, binds it
 * as the page's context, and lays out a toolbar over a card list. The list's cards come from a
 * nested template loader, and an empty view with a busy spinner covers the no-data case.
 */
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    /// <summary>
    /// 赛多订单流程状态页面
    /// </summary>
    public partial class SedoFlowStatusPage : ContentPage
    {
        private SedoFlowStatusPage pageRef;
        private SedoFlowStatusViewModel viewmodels;

        /// <summary>
        /// Opened from a pick-up bill's detail: the flow of the order with its delivery data.
        /// </summary>
        public SedoFlowStatusPage(long orderId, string address, string contact, string phone, string deliveryType) : this()
        {
            // Relies on viewmodels already being assigned by the chained constructor.
            viewmodels.OrderId = orderId;
            viewmodels.Address = address;
            viewmodels.Contact = contact;
            viewmodels.Phone = phone;
            viewmodels.DeliveryType = deliveryType;
        }

        private void OnPageLoaded(object sender, System.EventArgs e)
        {
            // Runs on the lifecycle effect's Loaded event, after the constructor has set the order
            // fields.
            viewmodels.InitializeAsync();
        }

        /// <summary>
        /// Loads one order card of the list through LoadOrderItemTemplate.
        /// </summary>
        private sealed class ItemTemplateLoader
        {
            internal object[] parentValues;
            internal SedoFlowStatusPage root;

            /// <summary>
            /// Each template load builds a fresh card through the page.
            /// </summary>
            internal object LoadDataTemplate() => root.LoadOrderItemTemplate();
        }

        /// <summary>
        /// The empty layout shows only when Items.Count matches "0" through ValueEqualsConverter.
        /// </summary>
        private void InitializeComponent()
        {
            var viewmodelse = new SedoFlowStatusViewModel();
            var lifecycleEffect = new LifecycleEffect();

            INameScope nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("pageRef", this);
            if (StyleId == null)
            {
                StyleId = "pageRef";
            }
            nameScope.RegisterName("viewmodels", viewmodelse);

            pageRef = this;
            viewmodels = viewmodelse;

            Title = "流程状态";
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            SetValue(StatusBarEffect.ColorProperty, Color.FromHex("#F6F6F8"));
            SetValue(StatusBarEffect.StyleProperty, StatusBarStyle.DarkContent);
            SetValue(VisualElement.BackgroundColorProperty, Color.FromHex("#F6F6F8"));
            this.SetValue(BindingContextProperty, viewmodelse);
            lifecycleEffect.Loaded += OnPageLoaded;
            this.Effects.Add(lifecycleEffect);

            var style = new Style(typeof(Button));
            style.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
            style.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = 16d });
            style.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = Color.FromHex("#999") });
            style.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 28d });
            style.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(0) });
            this.Resources.Add("TabStripButtonNormalStyle", style);

            var style2 = new Style(typeof(Button));
            style2.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.Transparent });
            style2.Setters.Add(new Setter { Property = Button.FontSizeProperty, Value = 16d });
            style2.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = Application.Current.Resources["PrimaryColor"] });
            style2.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 28d });
            style2.Setters.Add(new Setter { Property = Button.PaddingProperty, Value = new Thickness(0) });
            style2.Setters.Add(new Setter { Property = Button.FontAttributesProperty, Value = FontAttributes.Bold });
            this.Resources.Add("TabStripButtonActiveStyle", style2);

            var rootGrid = new Grid
            {
                RowDefinitions =
                {
                    new RowDefinition { Height = new GridLength(44) },
                    new RowDefinition { Height = GridLength.Star }
                },
                RowSpacing = 0
            };

            var toolBar = new NeoBaseToolBar();
            toolBar.SetBinding(NeoBaseToolBar.TitleProperty, new Binding("Title",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
            toolBar.SetBinding(NeoBaseToolBar.BackCommandProperty, new Binding("BackCommand"));
            toolBar.SetBinding(VisualElement.BackgroundColorProperty, new Binding("BackgroundColor",
                source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
            rootGrid.Children.Add(toolBar);

            var itemsView = new CollectionView
            {
                Margin = new Thickness(8),
                ItemSizingStrategy = ItemSizingStrategy.MeasureAllItems,
                ItemsLayout = new LinearItemsLayout(ItemsLayoutOrientation.Vertical) { ItemSpacing = 12 }
            };
            Grid.SetRow(itemsView, 1);
            itemsView.SetBinding(ItemsView.ItemsSourceProperty, new Binding("Items"));

            var itemTemplate = new DataTemplate();
            var templateLoader = new ItemTemplateLoader
            {
                parentValues = new object[] { itemTemplate, itemsView, rootGrid, this },
                root = this
            };
            ((IDataTemplate)itemTemplate).LoadTemplate = templateLoader.LoadDataTemplate;
            itemsView.ItemTemplate = itemTemplate;

            var emptyGrid = new Grid();
            var emptyFrame = new Frame
            {
                Padding = new Thickness(0),
                CornerRadius = 4,
                BackgroundColor = Color.White,
                HasShadow = false,
                VerticalOptions = LayoutOptions.StartAndExpand,
                IsClippedToBounds = true,
                Margin = new Thickness(0)
            };

            var emptyLayout = new StackLayout
            {
                Spacing = 10,
                Padding = new Thickness(0, 50),
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            emptyLayout.SetBinding(VisualElement.IsVisibleProperty, new Binding("Items.Count",
                converter: (IValueConverter)Application.Current.Resources["ValueEqualsConverter"],
                converterParameter: "0"));

            var emptyImage = new Image
            {
                Source = "ICON_NODATA",
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            emptyLayout.Children.Add(emptyImage);

            var emptyLabel = new Label
            {
                Text = "没有可显示的数据",
                TextColor = Color.FromHex("#CCC"),
                FontSize = 12,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            emptyLayout.Children.Add(emptyLabel);

            var busyIndicator = new ActivityIndicator
            {
                Margin = new Thickness(24),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            busyIndicator.SetBinding(ActivityIndicator.IsRunningProperty, new Binding("IsBusy"));
            busyIndicator.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsBusy"));
            emptyLayout.Children.Add(busyIndicator);

            emptyFrame.Content = emptyLayout;
            emptyGrid.Children.Add(emptyFrame);
            itemsView.EmptyView = emptyGrid;
            rootGrid.Children.Add(itemsView);
            SetValue(ContentPage.ContentProperty, rootGrid);
        }
    }
}
