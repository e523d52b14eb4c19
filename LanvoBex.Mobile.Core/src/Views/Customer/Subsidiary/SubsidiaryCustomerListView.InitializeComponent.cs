/*
 * Builds the customer list view in code: a pull-to-refresh, load-more list bound to the binding
 * context, plus a centered no-data message shown when the collection count equals zero.
 */
using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Extensions;
using LanvoBex.Mobile.Core.Localizations;
using Xamarin.Forms;
using Xamarin.Forms.PlatformConfiguration;
using Xamarin.Forms.PlatformConfiguration.iOSSpecific;
using Xamarin.Forms.Xaml;
using Application = Xamarin.Forms.Application;
using ListView = Xamarin.Forms.ListView;
using VisualElement = Xamarin.Forms.VisualElement;


namespace LanvoBex.Mobile.Core.Views.Customer.Subsidiary
{
    public partial class SubsidiaryCustomerListView : ContentView
    {

        private void InitializeComponent()
        {
            StyleId = "rootView";
            SetValue(Xamarin.Forms.PlatformConfiguration.iOSSpecific.Page.UseSafeAreaProperty, true);
            VerticalOptions = LayoutOptions.FillAndExpand;

            var customerInfoLabelStyle = new Style(typeof(Label));
            customerInfoLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#666666") });
            customerInfoLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = ProvideMarkupValue(new AutoZoomExtension { Value = "12" }) });
            customerInfoLabelStyle.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation });
            Resources.Add("CustomerInfoLabelStyle", customerInfoLabelStyle);

            var rootGrid = new Grid
            {
                Margin = new Thickness(0),
                Padding = new Thickness(16, 0),
                RowSpacing = 0,
                VerticalOptions = LayoutOptions.FillAndExpand
            };
            rootGrid.SetBinding(BindableObject.BindingContextProperty, ".");

            var customerListView = new LoadMoreListView
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Never,
                SeparatorVisibility = SeparatorVisibility.None,
                SeparatorColor = (Color)FindStaticResource("ListDividerColor"),
                HasUnevenRows = true,
                VerticalOptions = LayoutOptions.FillAndExpand,
                Margin = new Thickness(-16, 0),
                IsPullToRefreshEnabled = true,
                RefreshAllowed = true,
                BackgroundColor = (Color)FindStaticResource("NormalBgColor")
            };
            customerListView.SetBinding(ListView.ItemsSourceProperty, "CustomerCollection");
            customerListView.SetBinding(ListView.SelectionModeProperty, "SelectionMode");
            customerListView.SetBinding(ListView.SelectedItemProperty, "ListSelectItem");
            customerListView.SetBinding(LoadMoreListView.LoadMoreEnableProperty, new Binding("LoadMoreEnable", BindingMode.TwoWay));
            customerListView.SetBinding(LoadMoreListView.LoadMoreStatusProperty, new Binding("LoadMoreStatus", BindingMode.TwoWay));
            customerListView.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            customerListView.SetBinding(ListView.IsRefreshingProperty, "IsBusy");

            var itemTappedBehavior = new EventToCommandBehavior();
            itemTappedBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "ItemTapped");
            itemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "GotoCustomerEditCommand");
            customerListView.Behaviors.Add(itemTappedBehavior);

            customerListView.ItemTemplate = new DataTemplate(CreateCustomerItemTemplate);
            rootGrid.Children.Add(customerListView);

            var noDataGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand
            };
            noDataGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                "CustomerCollection.Count",
                converter: (IValueConverter)FindStaticResource("ValueEqualsConverter"),
                converterParameter: "0"));

            var noDataStack = new StackLayout { Spacing = 10 };
            noDataStack.Children.Add(new Image
            {
                Source = "ICON_NODATA",
                HorizontalOptions = LayoutOptions.CenterAndExpand
            });
            noDataStack.Children.Add(new Label
            {
                Text = (string)ProvideMarkupValue(new LocalizationExtension { Text = "Common_ListView_Nodata" }),
                TextColor = Color.FromHex("#CCCCCC"),
                FontSize = (double)ProvideMarkupValue(new AutoZoomExtension { Value = "12" }),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            });
            noDataGrid.Children.Add(noDataStack);
            rootGrid.Children.Add(noDataGrid);

            Content = rootGrid;
        }

        private static object ProvideMarkupValue(IMarkupExtension extension)
        {
            // Passes a null service provider, so any extension used here must work without one.
            return extension.ProvideValue(null);
        }

        private static object FindStaticResource(string key)
        {
            // Reads application-level resources only, so keys added to this view's Resources are
            // not found here.
            return Application.Current.Resources[key];
        }
    }
}
