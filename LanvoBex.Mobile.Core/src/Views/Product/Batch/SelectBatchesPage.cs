/*
 * Builds, in code, a white popup for choosing product batches, with a cancel and save header, a
 * details block with unit inputs, warehouse and stock, a batch list, and a footer tap that adds a
 * batch. Every binding resolves against one SelectBatchesViewModel, and colors, styles and the
 * stock converter come through FindStaticResource.
 */
namespace LanvoBex.Mobile.Core.Views.Product.Batch
{
    using System.Collections.Generic;
    using LanvoBex.Mobile.Core.Controls;
    using LanvoBex.Mobile.Core.ViewModels.Product.Batch;
    using Rg.Plugins.Popup.Pages;
    using Xamarin.Forms;
    using Xamarin.Forms.Internals;

    public partial class SelectBatchesPage : PopupPage
    {
        /// <summary>
        /// Holds the same instance registered in the name scope as "ViewModel" and set as
        /// BindingContext.
        /// </summary>
        private SelectBatchesViewModel ViewModel;

        /// <summary>
        /// Page-local resources such as "Style.Input.Frame" must be added to Resources before any
        /// lookup of them, and BindingContext is set before the bindings are created.
        /// </summary>
        private void InitializeComponent()
        {
            var viewModel = new SelectBatchesViewModel();

            var nameScope = NameScope.GetNameScope(this) ?? new NameScope();
            NameScope.SetNameScope(this, nameScope);
            nameScope.RegisterName("ViewModel", viewModel);
            ViewModel = viewModel;

            BackgroundColor = Color.White;
            HasSystemPadding = true;
            HasKeyboardOffset = false;

            var inputFrameStyle = new Style(typeof(Frame));
            inputFrameStyle.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.FromHex("#f6f6f8") });
            inputFrameStyle.Setters.Add(new Setter { Property = Frame.CornerRadiusProperty, Value = 8f });
            inputFrameStyle.Setters.Add(new Setter { Property = VisualElement.HeightRequestProperty, Value = 44d });
            inputFrameStyle.Setters.Add(new Setter { Property = Xamarin.Forms.Layout.PaddingProperty, Value = new Thickness(12d, 0d) });
            inputFrameStyle.Setters.Add(new Setter { Property = View.HorizontalOptionsProperty, Value = LayoutOptions.FillAndExpand });
            inputFrameStyle.Setters.Add(new Setter { Property = Frame.HasShadowProperty, Value = false });
            Resources.Add("Style.Input.Frame", inputFrameStyle);

            BindingContext = viewModel;

            var rootGrid = new Grid
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Star },
                    new RowDefinition { Height = GridLength.Auto }
                },
                RowSpacing = 0d
            };

            // Header
            var headerGrid = new Grid
            {
                Padding = new Thickness(16d, 0d),
                HeightRequest = 44d,
                BackgroundColor = Color.White
            };

            var cancelButton = new Button
            {
                FontSize = 16d,
                TextColor = (Color)FindStaticResource("TextColor666Gray"),
                HeightRequest = 32d,
                BackgroundColor = Color.Transparent,
                Text = "取消",
                WidthRequest = 36d,
                Padding = new Thickness(0d),
                HorizontalOptions = LayoutOptions.Start,
                VerticalOptions = LayoutOptions.Center
            };
            cancelButton.Clicked += CancelClicked;
            headerGrid.Children.Add(cancelButton);

            var titleLabel = new Label
            {
                FontSize = 18d,
                InputTransparent = true,
                TextColor = (Color)FindStaticResource("TextColorDrak"),
                FontAttributes = FontAttributes.Bold,
                Text = "选择批次",
                HorizontalOptions = LayoutOptions.FillAndExpand,
                HorizontalTextAlignment = TextAlignment.Center,
                VerticalOptions = LayoutOptions.Center
            };
            headerGrid.Children.Add(titleLabel);

            var saveButton = new Button
            {
                HeightRequest = 32d,
                FontSize = 16d,
                CornerRadius = 4,
                WidthRequest = 52d,
                BackgroundColor = (Color)FindStaticResource("PrimaryColor"),
                TextColor = Color.White,
                Text = "保存",
                Padding = new Thickness(0d),
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Center
            };
            saveButton.SetBinding(Button.CommandProperty, new Binding("SubmitCommand"));
            headerGrid.Children.Add(saveButton);

            rootGrid.Children.Add(headerGrid);

            // Details
            var detailGrid = new Grid
            {
                RowDefinitions = new RowDefinitionCollection
                {
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto },
                    new RowDefinition { Height = GridLength.Auto }
                },
                BackgroundColor = Color.White,
                RowSpacing = 0d,
                Padding = new Thickness(16d, 16d)
            };
            Grid.SetRow(detailGrid, 1);

            var hintLabel = new Label
            {
                FontSize = 14d,
                TextColor = Color.Black,
                FontAttributes = FontAttributes.Bold,
                Text = "请统一设置价格并选择仓库"
            };
            detailGrid.Children.Add(hintLabel);

            var unitsGrid = new AutoFillGrid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Star }
                },
                ColumnSpacing = 8d,
                Margin = new Thickness(0d, 18d, 0d, 0d)
            };
            Grid.SetRow(unitsGrid, 1);
            unitsGrid.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("ItemModel.Units"));
            var unitTemplate = new DataTemplate();
            var unitTemplateLoader = new BatchItemTemplate();
            unitTemplateLoader.parentValues = new object[] { unitTemplate, unitsGrid, detailGrid, rootGrid, this };
            unitTemplateLoader.root = this;
            ((IDataTemplate)unitTemplate).LoadTemplate = unitTemplateLoader.LoadDataTemplate;
            BindableLayout.SetItemTemplate(unitsGrid, unitTemplate);
            detailGrid.Children.Add(unitsGrid);

            var warehouseFrame = new Frame
            {
                Style = (Style)FindStaticResource("Style.Input.Frame"),
                Margin = new Thickness(0d, 8d, 0d, 0d)
            };
            Grid.SetRow(warehouseFrame, 2);

            var warehouseGrid = new Grid
            {
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto }
                },
                VerticalOptions = LayoutOptions.FillAndExpand,
                ColumnSpacing = 0d
            };

            var warehouseLabel = new Label
            {
                FontSize = 14d,
                TextColor = (Color)FindStaticResource("TextColorDrak"),
                Text = "仓库",
                VerticalOptions = LayoutOptions.Center
            };
            warehouseGrid.Children.Add(warehouseLabel);

            var warehouseEntry = new BorderlessEntry
            {
                Margin = new Thickness(8d, 0d, 0d, 0d),
                VerticalOptions = LayoutOptions.FillAndExpand,
                VerticalTextAlignment = TextAlignment.Center
            };
            Grid.SetColumn(warehouseEntry, 1);
            warehouseEntry.SetValue(BorderlessEntry.PaddingProperty, new Thickness(0d));
            warehouseEntry.TextColor = (Color)FindStaticResource("TextColorDrak");
            warehouseEntry.FontSize = 14d;
            warehouseEntry.Placeholder = "请选择仓库";
            warehouseEntry.IsReadOnly = true;
            warehouseEntry.SetBinding(Entry.TextProperty, new Binding("ItemModel.WarehouseName"));
            warehouseGrid.Children.Add(warehouseEntry);

            var separator = new BoxView
            {
                HeightRequest = 20d,
                VerticalOptions = LayoutOptions.Center,
                Color = Color.FromHex("#E2E2E2"),
                WidthRequest = 1d,
                Margin = new Thickness(8d, 0d)
            };
            Grid.SetColumn(separator, 2);
            warehouseGrid.Children.Add(separator);

            var stockCaptionLabel = new Label
            {
                FontSize = 14d,
                TextColor = (Color)FindStaticResource("TextColor666Gray"),
                Text = "库存",
                VerticalOptions = LayoutOptions.Center
            };
            Grid.SetColumn(stockCaptionLabel, 3);
            warehouseGrid.Children.Add(stockCaptionLabel);

            var stockLabel = new Label();
            Grid.SetColumn(stockLabel, 4);
            stockLabel.TextColor = (Color)FindStaticResource("TextColor666Gray");
            stockLabel.FontSize = 14d;
            stockLabel.VerticalOptions = LayoutOptions.Center;
            var stockText = new FormattedString();
            var stockSpan = new Span();
            stockSpan.SetBinding(Span.TextProperty, new Binding("ItemModel.Stock", converter: (IValueConverter)FindStaticResource("StockConverter")));
            stockText.Spans.Add(stockSpan);
            stockText.Spans.Add(new Span { Text = " " });
            var baseUnitSpan = new Span();
            baseUnitSpan.SetBinding(Span.TextProperty, new Binding("ItemModel.BaseUnitName"));
            stockText.Spans.Add(baseUnitSpan);
            stockLabel.FormattedText = stockText;
            warehouseGrid.Children.Add(stockLabel);

            warehouseFrame.Content = warehouseGrid;
            detailGrid.Children.Add(warehouseFrame);

            var totalQuantityLabel = new Label();
            Grid.SetRow(totalQuantityLabel, 3);
            totalQuantityLabel.FontSize = 14d;
            totalQuantityLabel.TextColor = (Color)FindStaticResource("TextColor666Gray");
            totalQuantityLabel.Margin = new Thickness(0d, 16d, 0d, 0d);
            totalQuantityLabel.Text = "合计数量：";
            var totalQuantityText = new FormattedString();
            totalQuantityText.Spans.Add(new Span { Text = "合计数量： " });
            var totalQuantitySpan = new Span();
            totalQuantitySpan.SetBinding(Span.TextProperty, new Binding("ItemModel.TotalQuantityText"));
            totalQuantityText.Spans.Add(totalQuantitySpan);
            totalQuantityLabel.FormattedText = totalQuantityText;
            detailGrid.Children.Add(totalQuantityLabel);

            rootGrid.Children.Add(detailGrid);

            // Batches
            var batchesList = new LoadMoreListView();
            Grid.SetRow(batchesList, 2);
            batchesList.Margin = new Thickness(0d, 8d);
            batchesList.HasUnevenRows = true;
            batchesList.SetBinding(VisualElement.IsVisibleProperty, new Binding("ItemModel.IsExistsLegalBatches"));
            batchesList.SetBinding(ItemsView<Cell>.ItemsSourceProperty, new Binding("ItemModel.Batches"));
            var batchTemplate = new DataTemplate();
            var batchTemplateLoader = new BatchCellTemplate();
            batchTemplateLoader.parentValues = new object[] { batchTemplate, batchesList, rootGrid, this };
            batchTemplateLoader.root = this;
            ((IDataTemplate)batchTemplate).LoadTemplate = batchTemplateLoader.LoadDataTemplate;
            batchesList.SetValue(ItemsView<Cell>.ItemTemplateProperty, batchTemplate);
            rootGrid.Children.Add(batchesList);

            // Footer
            var addBatchGrid = new Grid
            {
                BackgroundColor = Color.White,
                HeightRequest = 44d,
                ColumnSpacing = 8d,
                ColumnDefinitions = new ColumnDefinitionCollection
                {
                    new ColumnDefinition { Width = GridLength.Star },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Auto },
                    new ColumnDefinition { Width = GridLength.Star }
                }
            };
            Grid.SetRow(addBatchGrid, 3);
            var addBatchTap = new TapGestureRecognizer();
            addBatchTap.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("AddProductBatchCommand"));
            addBatchGrid.GestureRecognizers.Add(addBatchTap);

            var addIcon = new Image
            {
                HeightRequest = 10d,
                WidthRequest = 10d,
                Aspect = Aspect.AspectFit,
                Source = ImageSource.FromFile("ICON_ADD")
            };
            Grid.SetColumn(addIcon, 1);
            addBatchGrid.Children.Add(addIcon);

            var addBatchLabel = new Label
            {
                FontSize = 16d,
                TextColor = (Color)FindStaticResource("PrimaryColor"),
                Text = "选择产品批次",
                VerticalOptions = LayoutOptions.Center,
                FontAttributes = FontAttributes.Bold
            };
            Grid.SetColumn(addBatchLabel, 2);
            addBatchGrid.Children.Add(addBatchLabel);

            rootGrid.Children.Add(addBatchGrid);

            Content = rootGrid;
        }

        /// <summary>
        /// Looks in page resources first, then application resources, and throws
        /// KeyNotFoundException when neither holds the key.
        /// </summary>
        private object FindStaticResource(string key)
        {
            // Checking the page first lets a page key shadow an application key of the same name.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return value;
            }
            if (Application.Current != null && Application.Current.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
            {
                return value;
            }
            throw new KeyNotFoundException($"StaticResource not found for key {key}");
        }
    }
}
