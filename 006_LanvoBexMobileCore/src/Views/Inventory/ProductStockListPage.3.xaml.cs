using System;
using System.Threading.Tasks;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.ViewModels.Inventory;
using LanvoBex.Mobile.Core.ViewModels.Common;

namespace LanvoBex.Mobile.Core.Views.Inventory
{
    /// <summary>
    /// 库存列表页面
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    [XamlFilePath("Views/Inventory/ProductStockListPage.xaml")]
    public partial class ProductStockListPage : BasePage
    {
        public ProductStockListPage()
        {
            InitializeComponent();
        }

        protected override void OnAppearing()
        {
            base.OnAppearing();
            var viewModel = this.BindingContext as ProductStockListViewModel;
            // PageRetryAsync is reassigned on every appearance so a retry always reloads through
            // this page with the current view model. The cast gives null if the binding context is
            // not a ProductStockListViewModel, and this line would then throw.
            viewModel.PageRetryAsync = async () => { await Initialize(viewModel); };

            // 只有当库存数据为空时才重新加载，避免频繁刷新
            if (viewModel.IsStockEmpty)
            {
                // The reload is fire-and-forget so OnAppearing returns at once. Errors are still
                // caught inside Initialize, so none are lost unobserved.
                _ = Initialize(viewModel);
            }
        }

        /// <summary>
        /// Loads the stock of the configured work station. Any exception, including one from
        /// reading storage, is shown in full in a warning dialog rather than thrown to the caller.
        /// The list scrolls to the top whether or not loading succeeded.
        /// </summary>
        private async Task Initialize(ProductStockListViewModel viewModel)
        {
            try
            {
                // Without a stored general configuration nothing is loaded. The list then stays
                // empty and the page reloads on its next appearance.
                var setting = await this.storageService.GetGeneralConfiguration(CommonStaticStrings.GeneralConfiguration);
                if (setting != null)
                {
                    // 获取产品库存数据并填充到视图模型的混合集合中
                    await viewModel.GetProductStock(setting.WorkingStation.id);
                }
            }
            catch (Exception ex)
            {
                // 显示初始化异常
                var tips = await dialogService.ShowDialog(ex.ToString(), "警告", CommonStaticStrings.DialogConfirm);
            } finally
            {
                // 加载结束后滚动到顶部
                ListViewHelper.ScrollToTop(this.mainListview);
            }
        }

        /// <summary>
        /// 库存列表项模板
        /// </summary>
        private sealed class StockItemTemplate
        {
            private static readonly Color CaptionColor = Color.FromHex("#999999");
            private static readonly Color NameColor = Color.FromHex("#333333");

            /// <summary>
            /// Builds one list cell: code, name, then a row of real stock and a row of available
            /// stock. The bindings use property names as strings, so renaming a model property
            /// breaks them silently with no compile error.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var codeLabel = new Label
                {
                    FontSize = 12,
                    TextColor = CaptionColor
                };
                codeLabel.SetBinding(Label.TextProperty, "Code");

                var nameLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 14,
                    TextColor = NameColor
                };
                nameLabel.SetBinding(Label.TextProperty, "Name");

                // 实际库存
                var actualGrid = CreateTwoColumnGrid();
                actualGrid.Children.Add(CreateSummaryLabel(0, "实际库存数量（外包装）", "TotalQuantity"));
                actualGrid.Children.Add(CreateSummaryLabel(1, "实际库存重量（吨）", "TotalWeight"));

                // 可用库存
                var availableGrid = CreateTwoColumnGrid();
                availableGrid.Children.Add(CreateSummaryLabel(0, "可用库存数量（外包装）", "AvailableQuantity"));
                availableGrid.Children.Add(CreateSummaryLabel(1, "可用库存重量（吨）", "AvailableWeight"));

                var content = new StackLayout
                {
                    Margin = new Thickness(12)
                };
                content.Children.Add(codeLabel);
                content.Children.Add(nameLabel);
                content.Children.Add(actualGrid);
                content.Children.Add(availableGrid);

                var frame = new Frame
                {
                    Margin = new Thickness(8, 4),
                    Padding = new Thickness(0),
                    BackgroundColor = Color.White,
                    CornerRadius = 4,
                    HasShadow = false,
                    Content = content
                };

                return new ViewCell { View = frame };
            }

            private static Grid CreateTwoColumnGrid()
            {
                // The two star columns share the width equally, so quantity and weight line up
                // across both rows.
                return new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Star }
                    }
                };
            }

            /// <summary>
            /// Shows the caption on one line and the bound value in bold below it, in the given
            /// grid column. Column 0 holds the package count and column 1 the weight in tons.
            /// </summary>
            private static Label CreateSummaryLabel(int column, string caption, string valuePath)
            {
                var valueSpan = new Span
                {
                    FontAttributes = FontAttributes.Bold,
                    TextColor = Color.Black
                };
                valueSpan.SetBinding(Span.TextProperty, valuePath);

                var formatted = new FormattedString();
                formatted.Spans.Add(new Span { Text = caption, TextColor = CaptionColor });
                formatted.Spans.Add(new Span { Text = "\n" });
                formatted.Spans.Add(valueSpan);

                var label = new Label
                {
                    FontSize = 12,
                    FormattedText = formatted
                };
                Grid.SetColumn(label, column);
                return label;
            }
        }
    }
}
