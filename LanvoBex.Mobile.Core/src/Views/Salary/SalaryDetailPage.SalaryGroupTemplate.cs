/*
 * Builds in code the list cell for one salary group: a header row with the group's date text and a
 * total, above a framed vertical stack of the group's items. The group object is both the cell's
 * binding context and the item collection, so its DateStr, AmountMoneyStr and Count properties
 * feed the header and the frame's visibility. Each item is drawn by a nested SalaryItemTemplate
 * that gets the same page reference. Converters are looked up in the page's resources before the
 * application's.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Views.Base;
using Xamarin.Forms;

// ReSharper disable once CheckNamespace
namespace LanvoBex.Mobile.Core.Views.Salary
{
    public partial class SalaryDetailPage : ToolbarPage
    {
        private sealed partial class SalaryGroupTemplate
        {
            /// <summary>
            /// Page whose resources FindConverter searches first; it must be set before
            /// LoadDataTemplate runs, because its value at that moment is copied into the item
            /// template.
            /// </summary>
            internal SalaryDetailPage root;

            public SalaryGroupTemplate()
            {
            }

            /// <summary>
            /// Each call builds a fresh view tree, so cells created by the DataTemplate share no
            /// views.
            /// </summary>
            internal object LoadDataTemplate()
            {
                var dateView = new TipTextView
                {
                    Padding = new Thickness(0, 16)
                };
                dateView.SetBinding(TipTextView.TipTextProperty, "DateStr");

                // Only the amount is bound; the bold fixed prefix span before it never changes.
                var amountSpan = new Span
                {
                    FontSize = 12
                };
                amountSpan.SetBinding(Span.TextProperty, "AmountMoneyStr");

                var totalLabel = new Label
                {
                    TextColor = Color.Black,
                    FontSize = 14,
                    VerticalOptions = LayoutOptions.Center,
                    FormattedText = new FormattedString
                    {
                        Spans =
                        {
                            new Span { Text = "合计：￥", FontAttributes = FontAttributes.Bold },
                            amountSpan
                        }
                    }
                };
                // Column 1 is Auto width, so the total takes only the width it needs and the date
                // fills the remaining star column.
                Grid.SetColumn(totalLabel, 1);

                var headerGrid = new Grid
                {
                    ColumnDefinitions =
                    {
                        new ColumnDefinition { Width = GridLength.Star },
                        new ColumnDefinition { Width = GridLength.Auto }
                    },
                    Children = { dateView, totalLabel }
                };

                var itemsLayout = new StackLayout
                {
                    Spacing = 20,
                    Orientation = StackOrientation.Vertical
                };
                // "." binds the items to the cell's own binding context, so the group itself must
                // be enumerable.
                itemsLayout.SetBinding(BindableLayout.ItemsSourceProperty, ".");
                var itemTemplate = new SalaryItemTemplate
                {
                    root = root
                };
                BindableLayout.SetItemTemplate(itemsLayout, new DataTemplate(itemTemplate.LoadDataTemplate));

                var itemsFrame = new Frame
                {
                    Padding = new Thickness(16, 20),
                    HasShadow = false,
                    Content = itemsLayout
                };
                Grid.SetRow(itemsFrame, 1);
                // Visibility comes from the group's Count, passed with parameter "0" through the
                // resource found under that key; if no resource is found, the binding gets a null
                // converter.
                itemsFrame.SetBinding(VisualElement.IsVisibleProperty,
                    new Binding("Count", converter: FindConverter("NumberGreaterThanConverter"), converterParameter: "0"));

                // Both rows are Auto height; the header stays in the default row 0, above the
                // frame.
                var cellGrid = new Grid
                {
                    Padding = new Thickness(12, 0),
                    RowSpacing = 0,
                    RowDefinitions =
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = GridLength.Auto }
                    },
                    Children = { headerGrid, itemsFrame }
                };

                return new ViewCell
                {
                    View = cellGrid
                };
            }

            /// <summary>
            /// A null root skips straight to application resources. A resource found under the key
            /// that is not an IValueConverter makes the cast throw InvalidCastException.
            /// </summary>
            private IValueConverter FindConverter(string key)
            {
                if (root?.Resources != null && root.Resources.TryGetValue(key, out var value))
                {
                    return (IValueConverter)value;
                }

                if (Application.Current?.Resources != null && Application.Current.Resources.TryGetValue(key, out value))
                {
                    return (IValueConverter)value;
                }

                return null;
            }

            internal sealed partial class SalaryItemTemplate
            {
                internal SalaryDetailPage root;

                public SalaryItemTemplate()
                {
                }
            }
        }
    }
}
