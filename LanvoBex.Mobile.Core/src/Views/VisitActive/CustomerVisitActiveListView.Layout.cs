/*
 * Builds this view's controls in code: a pull-to-refresh, load-more list whose rows come from a
 * template selector, plus a no-data image and label whose visibility is bound to
 * ItemsSource.Count.
 */
using LanvoBex.Mobile.Component.Behaviors;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    public partial class CustomerVisitActiveListView
    {
        /// <summary>
        /// Each row DataTemplate builds its content only when loaded, through its own loader, which
        /// is given the template, the selector, the list and this view as parent values.
        /// </summary>
        private void InitializeComponent()
        {
            var contentView = this;
            var nameScope = NameScope.GetNameScope(contentView) ?? new NameScope();
            NameScope.SetNameScope(contentView, nameScope);
            nameScope.RegisterName("rootView", contentView);
            if (contentView.StyleId == null)
                contentView.StyleId = "rootView";
            rootView = contentView;
            contentView.SetValue(View.VerticalOptionsProperty, LayoutOptions.FillAndExpand);

            var customerVisitActiveListView = new LoadMoreListView();
            customerVisitActiveListView.SetValue(ListView.SelectionModeProperty, ListViewSelectionMode.None);
            customerVisitActiveListView.SetBinding(ListView.IsRefreshingProperty, "IsRefreshing");
            customerVisitActiveListView.SetValue(View.VerticalOptionsProperty, LayoutOptions.FillAndExpand);
            customerVisitActiveListView.SetValue(ListView.IsPullToRefreshEnabledProperty, true);
            customerVisitActiveListView.SetBinding(LoadMoreListView.LoadMoreEnableProperty, "LoadMoreEnable");
            customerVisitActiveListView.SetBinding(LoadMoreListView.LoadMoreStatusProperty, "LoadMoreStatus");
            customerVisitActiveListView.SetBinding(ListView.RefreshCommandProperty, "RefreshCommand");
            customerVisitActiveListView.SetBinding(ListView.ItemsSourceProperty, "ItemsSource");
            customerVisitActiveListView.SetValue(ListView.HasUnevenRowsProperty, true);
            customerVisitActiveListView.SetValue(ListView.SeparatorVisibilityProperty, SeparatorVisibility.None);

            var scrolledBehavior = new EventToCommandBehavior();
            scrolledBehavior.SetValue(EventToCommandBehavior.EventNameProperty, "Scrolled");
            scrolledBehavior.SetBinding(EventToCommandBehavior.CommandProperty, "ScrollToRequestedCommand");
            customerVisitActiveListView.Behaviors.Add(scrolledBehavior);

            var dataTemplateCell = new BaseCustomerVisitActiveTemplateSelector();

            var visitActiveCustomerHeaderDataTemplate = new DataTemplate();
            var clientCustomerHeaderLoader = new ClientCustomerHeaderTemplateLoader
            {
                parentValues = new object[] { visitActiveCustomerHeaderDataTemplate, dataTemplateCell, customerVisitActiveListView, contentView },
                root = contentView
            };
            ((IDataTemplate)visitActiveCustomerHeaderDataTemplate).LoadTemplate = clientCustomerHeaderLoader.LoadDataTemplate;
            dataTemplateCell.ClientCustomerHeaderTemplate = visitActiveCustomerHeaderDataTemplate;

            var visitActiveSubCustomerHeaderDataTemplate = new DataTemplate();
            var subsidiaryCustomerHeaderLoader = new SubsidiaryCustomerHeaderTemplateLoader
            {
                parentValues = new object[] { visitActiveSubCustomerHeaderDataTemplate, dataTemplateCell, customerVisitActiveListView, contentView },
                root = contentView
            };
            ((IDataTemplate)visitActiveSubCustomerHeaderDataTemplate).LoadTemplate = subsidiaryCustomerHeaderLoader.LoadDataTemplate;
            dataTemplateCell.SubsidiaryCustomerHeaderTemplate = visitActiveSubCustomerHeaderDataTemplate;

            var visitActiveDataTemplate = new DataTemplate();
            var custPoolHeaderLoader = new CustPoolHeaderTemplateLoader
            {
                parentValues = new object[] { visitActiveDataTemplate, dataTemplateCell, customerVisitActiveListView, contentView },
                root = contentView
            };
            ((IDataTemplate)visitActiveDataTemplate).LoadTemplate = custPoolHeaderLoader.LoadDataTemplate;
            dataTemplateCell.CustPoolHeaderTemplate = visitActiveDataTemplate;

            var visitActiveKACustomerHeaderDataTemplate = new DataTemplate();
            var kaCustomerHeaderLoader = new KaCustomerHeaderTemplateLoader
            {
                parentValues = new object[] { visitActiveKACustomerHeaderDataTemplate, dataTemplateCell, customerVisitActiveListView, contentView },
                root = contentView
            };
            ((IDataTemplate)visitActiveKACustomerHeaderDataTemplate).LoadTemplate = kaCustomerHeaderLoader.LoadDataTemplate;
            dataTemplateCell.KaCustomerHeaderTemplate = visitActiveKACustomerHeaderDataTemplate;

            var visitHeaderDataTemplate = new DataTemplate();
            var visitHeaderLoader = new VisitHeaderTemplateLoader
            {
                parentValues = new object[] { visitHeaderDataTemplate, dataTemplateCell, customerVisitActiveListView, contentView },
                root = contentView
            };
            ((IDataTemplate)visitHeaderDataTemplate).LoadTemplate = visitHeaderLoader.LoadDataTemplate;
            dataTemplateCell.VisitHeaderTemplate = visitHeaderDataTemplate;

            var activeHeaderTemplate = new DataTemplate();
            var activeHeaderLoader = new ActiveHeaderTemplateLoader
            {
                parentValues = new object[] { activeHeaderTemplate, dataTemplateCell, customerVisitActiveListView, contentView },
                root = contentView
            };
            ((IDataTemplate)activeHeaderTemplate).LoadTemplate = activeHeaderLoader.LoadDataTemplate;
            dataTemplateCell.ActiveHeaderTemplate = activeHeaderTemplate;

            var visitActivityHistoryDataTemplate = new DataTemplate();
            var replyLoader = new ReplyTemplateLoader
            {
                parentValues = new object[] { visitActivityHistoryDataTemplate, dataTemplateCell, customerVisitActiveListView, contentView },
                root = contentView
            };
            ((IDataTemplate)visitActivityHistoryDataTemplate).LoadTemplate = replyLoader.LoadDataTemplate;
            dataTemplateCell.ReplyTemplate = visitActivityHistoryDataTemplate;

            var visitActivitySummaryDataTemplate = new DataTemplate();
            var summaryLoader = new SummaryTemplateLoader
            {
                parentValues = new object[] { visitActivitySummaryDataTemplate, dataTemplateCell, customerVisitActiveListView, contentView },
                root = contentView
            };
            ((IDataTemplate)visitActivitySummaryDataTemplate).LoadTemplate = summaryLoader.LoadDataTemplate;
            dataTemplateCell.SummaryTemplate = visitActivitySummaryDataTemplate;

            var visitActivityDividerTemplate = new DataTemplate();
            var dividerLoader = new DividerTemplateLoader
            {
                parentValues = new object[] { visitActivityDividerTemplate, dataTemplateCell, customerVisitActiveListView, contentView },
                root = contentView
            };
            ((IDataTemplate)visitActivityDividerTemplate).LoadTemplate = dividerLoader.LoadDataTemplate;
            dataTemplateCell.DividerTemplate = visitActivityDividerTemplate;

            customerVisitActiveListView.SetValue(ListView.ItemTemplateProperty, dataTemplateCell);
            contentView.Children.Add(customerVisitActiveListView);

            var resourceNullActionSelectGrid = new Grid();
            var resourceNullActionSelectStack = new StackLayout();
            var noDataLocalImage = new Image();
            var noDataLocalLabel = new Label();
            resourceNullActionSelectGrid.SetValue(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
            resourceNullActionSelectGrid.SetValue(View.VerticalOptionsProperty, LayoutOptions.CenterAndExpand);
            resourceNullActionSelectGrid.SetBinding(VisualElement.IsVisibleProperty, new Binding(
                "ItemsSource.Count",
                converter: (IValueConverter)Application.Current.Resources["ValueEqualsConverter"],
                converterParameter: "0"));
            resourceNullActionSelectStack.SetValue(StackLayout.SpacingProperty, 10d);
            noDataLocalImage.SetValue(Image.SourceProperty, new ImageSourceConverter().ConvertFromInvariantString("ICON_NODATA"));
            noDataLocalImage.SetValue(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
            resourceNullActionSelectStack.Children.Add(noDataLocalImage);
            noDataLocalLabel.Text = (string)((IMarkupExtension)new LocalizationExtension
            {
                Text = "Common_ListView_Nodata",
            }).ProvideValue(null);
            noDataLocalLabel.SetValue(Label.TextColorProperty, Color.FromRgba(204, 204, 204, 255));
            noDataLocalLabel.SetValue(Label.FontSizeProperty, global::System.Convert.ToDouble("12", global::System.Globalization.CultureInfo.InvariantCulture));
            noDataLocalLabel.SetValue(View.HorizontalOptionsProperty, LayoutOptions.CenterAndExpand);
            resourceNullActionSelectStack.Children.Add(noDataLocalLabel);
            resourceNullActionSelectGrid.Children.Add(resourceNullActionSelectStack);
            contentView.Children.Add(resourceNullActionSelectGrid);
        }
    }
}
