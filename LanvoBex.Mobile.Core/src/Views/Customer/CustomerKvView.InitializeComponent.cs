/*
 * Builds the customer list in code: a pull-to-refresh, load-more list bound to view-model
 * properties, overlaid by a no-data message that shows when the item count is zero.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using LanvoBex.Mobile.Component.Behaviors;
using System;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.Forms.Internals;

namespace LanvoBex.Mobile.Core.Views.Customer
{
	public partial class CustomerKvView : ContentView
    {
        private void InitializeComponent()
        {
            rootView = this;

            var converters = new ResourceDictionary();
            converters.Add("CooperationStateToStringConverter", new CooperationStateToStringConverter());
            Resources.Add(converters);

            var customerInfoLabelStyle = new Style(typeof(Label));
            customerInfoLabelStyle.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.FromHex("#666666") });
            customerInfoLabelStyle.Setters.Add(new Setter { Property = Label.FontSizeProperty, Value = 12d });
            customerInfoLabelStyle.Setters.Add(new Setter { Property = Label.LineBreakModeProperty, Value = LineBreakMode.TailTruncation });
            Resources.Add("CustomerInfoLabelStyle", customerInfoLabelStyle);

            var rootGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.FillAndExpand,
                VerticalOptions = LayoutOptions.FillAndExpand
            };

            var customerListView = new LoadMoreListView
            {
                IsPullToRefreshEnabled = true,
                SeparatorVisibility = SeparatorVisibility.None,
                HasUnevenRows = true
            };
            customerListView.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
            customerListView.SetBinding(LoadMoreListView.LoadMoreEnableProperty, "LoadMoreEnable", BindingMode.TwoWay);
            customerListView.SetBinding(LoadMoreListView.LoadMoreStatusProperty, "LoadMoreStatus", BindingMode.TwoWay);
            customerListView.SetBinding(ListView.ItemsSourceProperty, "CustomerItems");
            customerListView.SetBinding(ListView.SelectionModeProperty, "SelectionMode");
            customerListView.SetBinding(ListView.SelectedItemProperty, "ListSelectItem");
            customerListView.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            customerListView.SeparatorColor = (Color)FindStaticResource("ListDividerColor");
            customerListView.BackgroundColor = (Color)FindStaticResource("NormalBgColor");

            var itemTappedBehavior = new EventToCommandBehavior();
            itemTappedBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "ItemTapped");
            itemTappedBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "ItemTapCommand");
            customerListView.Behaviors.Add(itemTappedBehavior);

            var itemTemplate = new DataTemplate();
            var itemTemplateLoader = new CustomerItemTemplate();
            itemTemplateLoader.parentValues = new object[] { itemTemplate, customerListView, rootGrid, this };
            itemTemplateLoader.root = this;
            ((IDataTemplate)itemTemplate).LoadTemplate = itemTemplateLoader.LoadDataTemplate;
            customerListView.ItemTemplate = itemTemplate;
            rootGrid.Children.Add(customerListView);

            var emptyStateGrid = new Grid
            {
                HorizontalOptions = LayoutOptions.CenterAndExpand,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                InputTransparent = true
            };
            emptyStateGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding("CustomerItems.Count")
            {
                Converter = (IValueConverter)FindStaticResource("ValueEqualsConverter"),
                ConverterParameter = "0"
            });

            var emptyStateLayout = new StackLayout { Spacing = 10d };

            var noDataImage = new Image
            {
                Source = ImageSource.FromFile("ICON_NODATA"),
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            emptyStateLayout.Children.Add(noDataImage);

            var noDataLabel = new Label
            {
                Text = (string)((IMarkupExtension)new LocalizationExtension { Text = "Common_ListView_Nodata" }).ProvideValue(null),
                TextColor = Color.FromHex("#CCCCCC"),
                FontSize = 12d,
                HorizontalOptions = LayoutOptions.CenterAndExpand
            };
            emptyStateLayout.Children.Add(noDataLabel);

            emptyStateGrid.Children.Add(emptyStateLayout);
            rootGrid.Children.Add(emptyStateGrid);

            Content = rootGrid;
        }

        /// <summary>
        /// Looks in this view's own resources first, then in the application's resources.
        /// </summary>
        private object FindStaticResource(string key)
        {
            if (Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current?.Resources[key];
        }
    }
}
