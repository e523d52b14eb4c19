/*
 * Builds in code the row template for the price audit list, so each audit item appears as a white
 * card. The card shows the customer, bill number and date, approval progress, a state badge, the
 * justification, a product list, totals and action buttons. Styles, sizes, colors, a converter and
 * the product item template come from FindResource, which checks page resources before application
 * resources. Every action button binds its command to the enclosing ContentPage's BindingContext
 * and takes its parameter from the row item. State badge images are switched by data triggers made
 * in CreateStateTrigger.
 */
using LanvoBex.Mobile.Core.ViewModels.Bills.SedoOrder;
using LanvoBex.Mobile.Core.Views.Base;


using Xamarin.Essentials;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Bills.SedoOrder
{
    public partial class PriceAuditListPage : ContentPage
    {
        /// <summary>
        /// Page-level resources are checked before Application.Current, so a key defined in both
        /// resolves to the page's value. A key found in neither returns null, which the callers
        /// then cast.
        /// </summary>
        private object FindResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out value))
                return value;
            return null;
        }

        /// <summary>
        /// All bindings inside the template use paths relative to the row item, except command
        /// bindings, which reach the page through a FindAncestor source.
        /// </summary>
        private DataTemplate CreateAuditItemTemplate()
        {
            // This factory runs once for each cell the list creates, so every FindResource lookup
            // and ImageSource below is repeated per cell rather than shared.
            return new DataTemplate(() =>
            {
                var customerLabel = new Label
                {
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 16,
                    TextColor = Color.FromHex("#333333")
                };
                customerLabel.SetBinding(Label.TextProperty, "CustomerName");

                var billNoSpan = new Span();
                billNoSpan.SetBinding(Span.TextProperty, "BillNo");
                var billDateSpan = new Span();
                // In a custom date format "/" is the culture's date separator, so the output is
                // only a literal "2024/01/05"-style string where that separator is "/".
                billDateSpan.SetBinding(Span.TextProperty, new Binding("BillDate", stringFormat: "{0:yyyy/MM/dd}"));
                var billLabel = new Label
                {
                    FontSize = 12,
                    TextColor = Color.FromHex("#666666"),
                    FormattedText = new FormattedString
                    {
                        Spans = { billNoSpan, new Span { Text = "  |  " }, billDateSpan }
                    }
                };

                // The spans read "X approvers in total, Y have approved", with both counts drawn
                // in bold black.
                var auditorCountSpan = new Span { FontAttributes = FontAttributes.Bold, TextColor = Color.Black };
                auditorCountSpan.SetBinding(Span.TextProperty, "AuditorCount");
                var approvedCountSpan = new Span { FontAttributes = FontAttributes.Bold, TextColor = Color.Black };
                approvedCountSpan.SetBinding(Span.TextProperty, "ApprovedCount");
                var progressLabel = new Label
                {
                    FontSize = 12,
                    TextColor = Color.FromHex("#666666"),
                    FormattedText = new FormattedString
                    {
                        Spans =
                        {
                            new Span { Text = "共有" },
                            auditorCountSpan,
                            new Span { Text = "位审批人，" },
                            approvedCountSpan,
                            new Span { Text = "人已审批" }
                        }
                    }
                };
                // Progress uses the same ShowOperateButton flag as the approve and reject buttons,
                // so it appears and disappears with them.
                progressLabel.SetBinding(VisualElement.IsVisibleProperty, "ShowOperateButton");

                var headerLayout = new StackLayout
                {
                    Spacing = 8,
                    Children = { customerLabel, billLabel, progressLabel }
                };

                var stateImage = new Image
                {
                    Aspect = Aspect.AspectFit,
                    HeightRequest = 42,
                    WidthRequest = 48
                };
                // The badge goes in the fixed 48-wide second column, and headerLayout stays in
                // column 0, which takes the remaining star width.
                Grid.SetColumn(stateImage, 1);
                // Each trigger sets Source only while its bound flag equals true; if none of the
                // three flags is true, Source is never set and the badge stays empty.
                stateImage.Triggers.Add(CreateStateTrigger("IsAccepted", "PriceAudit_Accept"));
                stateImage.Triggers.Add(CreateStateTrigger("IsRejected", "PriceAudit_Reject"));
                stateImage.Triggers.Add(CreateStateTrigger("IsCanceled", "PriceAudit_Canceled"));

                var headerGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = new GridLength(48) }
                    }
                };
                headerGrid.Children.Add(headerLayout);
                headerGrid.Children.Add(stateImage);

                var justificationLabel = new Label
                {
                    Margin = new Thickness(10, 8),
                    FontAttributes = FontAttributes.Bold,
                    FontSize = 12,
                    TextColor = Color.FromHex("#333333")
                };
                justificationLabel.SetBinding(Label.TextProperty, "Justification");
                var justificationFrame = new Frame
                {
                    Padding = new Thickness(0),
                    BackgroundColor = Color.FromHex("#F6F6F6"),
                    BorderColor = Color.Transparent,
                    CornerRadius = 4,
                    HasShadow = false,
                    Content = justificationLabel
                };

                var productsLayout = new StackLayout
                {
                    Margin = new Thickness(0, 6),
                    BackgroundColor = Color.FromHex("#F2F2F2"),
                    Spacing = 1
                };
                // ItemTemplateProperty is set to whatever "ProductItemDataTemplate" resolves to,
                // and each entry of ShowsProducts is rendered with it.
                productsLayout.SetValue(BindableLayout.ItemTemplateProperty, FindResource("ProductItemDataTemplate"));
                productsLayout.SetBinding(BindableLayout.ItemsSourceProperty, "ShowsProducts");

                var moreProductsLabel = new Label
                {
                    Margin = new Thickness(0, 0, 0, 8),
                    Style = (Style)FindResource("ShowProductButtonStyle")
                };
                // Visibility comes from the "NumberGreaterThanConverter" resource applied to
                // ProductQuantity with the string parameter "3".
                moreProductsLabel.SetBinding(VisualElement.IsVisibleProperty, new Binding("ProductQuantity",
                    converter: (IValueConverter)FindResource("NumberGreaterThanConverter"),
                    converterParameter: "3"));
                var moreProductsTap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
                // The cell's BindingContext is the row item, so the command is fetched from the
                // ancestor page's BindingContext, and "." passes the whole item as the parameter.
                moreProductsTap.SetBinding(TapGestureRecognizer.CommandProperty,
                    new Binding("BindingContext.ShowMoreProductCommand", source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
                moreProductsTap.SetBinding(TapGestureRecognizer.CommandParameterProperty, ".");
                moreProductsLabel.GestureRecognizers.Add(moreProductsTap);

                var discountSpan = new Span { FontAttributes = FontAttributes.Bold, TextColor = Color.FromHex("#333333") };
                // C2 is a culture-dependent currency format with two decimals; for example, 12.5
                // becomes "$12.50" under en-US.
                discountSpan.SetBinding(Span.TextProperty, new Binding("TotalDiscount", stringFormat: "{0:C2}"));
                var grossRateSpan = new Span { FontAttributes = FontAttributes.Bold, TextColor = Color.FromHex("#333333") };
                // The "%" sits outside the placeholder, so it is appended literally and the value
                // is not multiplied by 100: 12.5 becomes "12.50%".
                grossRateSpan.SetBinding(Span.TextProperty, new Binding("TotalGrossRate", stringFormat: "{0:0.00}%"));
                var totalLabel = new Label
                {
                    Margin = new Thickness(0, 6),
                    FontSize = 12,
                    FormattedText = new FormattedString
                    {
                        Spans =
                        {
                            new Span { Text = "合计申请优惠", TextColor = Color.FromHex("#999999") },
                            discountSpan,
                            new Span { Text = "    " },
                            new Span { Text = "整单毛利率", TextColor = Color.FromHex("#999999") },
                            grossRateSpan
                        }
                    }
                };

                // Setting TextColor after construction gives it a local value that overrides the
                // style's TextColor. "PrimaryColor" must resolve to a Color, because unboxing null
                // throws.
                var approveButton = CreateOperateButton("同意", "BindingContext.ShowApproveCommand", "Id", "ShowOperateButton", "OperateButtonWidth1");
                approveButton.TextColor = (Color)FindResource("PrimaryColor");

                // Left to right, the buttons read "Approval process", "Store info", "Reject" and
                // "Approve". The store button passes CustomerId, and the other three pass Id.
                var buttonsLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.EndAndExpand,
                    Orientation = StackOrientation.Horizontal,
                    Children =
                    {
                        CreateOperateButton("审批流程", "BindingContext.ShowApprovalProcessInfoCommand", "Id", "ShowProcessButton", "OperateButtonWidth2"),
                        CreateOperateButton("门店信息", "BindingContext.ShowCustomerInfoCommand", "CustomerId", "ShowCustomerButton", "OperateButtonWidth2"),
                        CreateOperateButton("拒绝", "BindingContext.ShowRejectCommand", "Id", "ShowOperateButton", "OperateButtonWidth1"),
                        approveButton
                    }
                };

                // Sections stack top to bottom: header, justification, products, the "more" link,
                // a divider, totals, a divider, then the buttons.
                var contentLayout = new StackLayout
                {
                    Padding = new Thickness(12),
                    Spacing = 8,
                    Children =
                    {
                        headerGrid,
                        justificationFrame,
                        productsLayout,
                        moreProductsLabel,
                        CreateDivider(),
                        totalLabel,
                        CreateDivider(),
                        buttonsLayout
                    }
                };

                // The content is wrapped in a flat, rounded white Frame inside a ViewCell; the 8/4
                // margin spaces neighbouring cards apart.
                return new ViewCell
                {
                    View = new Frame
                    {
                        Margin = new Thickness(8, 4),
                        Padding = new Thickness(0),
                        BackgroundColor = Color.White,
                        CornerRadius = 8,
                        HasShadow = false,
                        Content = contentLayout
                    }
                };
            });
        }

        /// <summary>
        /// Static and resource-free: the binding value is compared with boxed true, and a match
        /// assigns the image loaded from a file named by imageName.
        /// </summary>
        private static DataTrigger CreateStateTrigger(string path, string imageName)
        {
            var trigger = new DataTrigger(typeof(Image))
            {
                Binding = new Binding(path),
                Value = true
            };
            trigger.Setters.Add(new Setter { Property = Image.SourceProperty, Value = ImageSource.FromFile(imageName) });
            return trigger;
        }

        /// <summary>
        /// Only the 1-unit height is fixed here, and the rest of the divider's look comes from the
        /// "StyleDivider" style.
        /// </summary>
        private BoxView CreateDivider()
        {
            return new BoxView
            {
                Margin = new Thickness(0),
                HeightRequest = 1,
                Style = (Style)FindResource("StyleDivider")
            };
        }

        /// <summary>
        /// widthKey must resolve to a boxed double, because a missing key makes the (double)
        /// unboxing throw. A missing "OperateButtonStyle" only leaves Style null.
        /// </summary>
        private Button CreateOperateButton(string text, string commandPath, string parameterPath, string visiblePath, string widthKey)
        {
            var button = new Button
            {
                Style = (Style)FindResource("OperateButtonStyle"),
                Text = text,
                WidthRequest = (double)FindResource(widthKey)
            };
            // commandPath starts at the enclosing ContentPage, while parameterPath and visiblePath
            // bind against the row item.
            button.SetBinding(Button.CommandProperty,
                new Binding(commandPath, source: new RelativeBindingSource(RelativeBindingSourceMode.FindAncestor, typeof(ContentPage))));
            button.SetBinding(Button.CommandParameterProperty, parameterPath);
            button.SetBinding(VisualElement.IsVisibleProperty, visiblePath);
            return button;
        }
    }
}
