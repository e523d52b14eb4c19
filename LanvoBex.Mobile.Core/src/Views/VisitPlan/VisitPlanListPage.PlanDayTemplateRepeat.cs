/*
 * Builds in code the visual tree for one day in the visit plan list, as the body of a
 * DataTemplate. The tree is a white grid with a circle marker and a thin grey vertical line in its
 * middle column, and the day's items stacked in the right column. Items are rendered through a
 * nested PlanItemTemplate, which receives the page and an extended parentValues array before its
 * own LoadDataTemplate runs. Styles are looked up first in the page's resources and then in the
 * application's.
 */
using System;
using LanvoBex.Mobile.Core.Services;
using LanvoBex.Mobile.Core.ViewModels.VisitPlan;
using MvvmCross.Binding.BindingContext;
using Xamarin.Essentials;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Core.Views.VisitPlan
{
    [XamlFilePath("Views/VisitPlan/VisitPlanListPage.xaml")]
    public partial class VisitPlanListPage : ContentPage
    {
        private sealed partial class PlanDayTemplate
        {
            /// <summary>
            /// Values passed down from the enclosing template; it must be assigned before
            /// LoadDataTemplate, because its Length is read there.
            /// </summary>
            internal object[] parentValues;
            internal VisitPlanListPage root;

            /// <summary>
            /// Called once for each templated day and returns a new grid each time, so no views are
            /// shared between rows.
            /// </summary>
            internal object LoadDataTemplate()
            {
                // Row 0 holds the content and row 1 is a fixed 20-unit gap; column 1 is the fixed
                // 30-unit timeline column.
                var grid = new Grid
                {
                    RowDefinitions = new RowDefinitionCollection
                    {
                        new RowDefinition { Height = GridLength.Auto },
                        new RowDefinition { Height = new GridLength(20) }
                    },
                    RowSpacing = 3,
                    Margin = new Thickness(0, 0, 0, 5),
                    ColumnDefinitions = new ColumnDefinitionCollection
                    {
                        new ColumnDefinition { Width = GridLength.Auto },
                        new ColumnDefinition { Width = new GridLength(30) },
                        new ColumnDefinition { Width = GridLength.Star }
                    },
                    BackgroundColor = Color.White
                };

                var outerFrame = new Frame
                {
                    Style = (Style)FindResource("FrameOuter"),
                    Content = new Frame { Style = (Style)FindResource("NomarCircle") }
                };
                // The circle marker sits in the content row of the timeline column.
                Grid.SetRow(outerFrame, 0);
                Grid.SetColumn(outerFrame, 1);
                grid.Children.Add(outerFrame);

                var lineLayout = new StackLayout
                {
                    HorizontalOptions = LayoutOptions.Center,
                    BackgroundColor = Color.Transparent
                };
                Grid.SetRow(lineLayout, 0);
                // Spanning both rows lets the line run on through the 20-unit gap, while its
                // 17-unit top margin starts it lower than the marker.
                Grid.SetRowSpan(lineLayout, 2);
                Grid.SetColumn(lineLayout, 1);
                lineLayout.Children.Add(new BoxView
                {
                    BackgroundColor = Color.FromHex("#E6E6E6"),
                    Margin = new Thickness(0, 17, 0, 0),
                    WidthRequest = 1,
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.FillAndExpand
                });
                grid.Children.Add(lineLayout);

                var itemsLayout = new StackLayout { Spacing = 10 };
                Grid.SetRow(itemsLayout, 0);
                Grid.SetColumn(itemsLayout, 2);
                // Binding to "." uses the day's own binding context as the list of items.
                itemsLayout.SetBinding(BindableLayout.ItemsSourceProperty, new Binding("."));

                var itemTemplate = new PlanItemTemplate();
                var template = new DataTemplate(itemTemplate.LoadDataTemplate);
                // With two parent values the array holds five entries: the template, the items
                // layout, the grid, and then the two parent values.
                var values = new object[parentValues.Length + 3];
                Array.Copy(parentValues, 0, values, 3, parentValues.Length);
                values[0] = template;
                values[1] = itemsLayout;
                values[2] = grid;
                itemTemplate.parentValues = values;
                itemTemplate.root = root;
                BindableLayout.SetItemTemplate(itemsLayout, template);
                grid.Children.Add(itemsLayout);

                return grid;
            }

            /// <summary>
            /// Page resources take precedence, so a page-level style overrides an application style
            /// with the same key.
            /// </summary>
            private object FindResource(string key)
            {
                if (root != null && root.Resources != null && root.Resources.TryGetValue(key, out var value))
                {
                    return value;
                }
                return Application.Current.Resources[key];
            }

            internal sealed partial class PlanItemTemplate
            {
                /// <summary>
                /// Set by the day template just before the item template is used.
                /// </summary>
                internal object[] parentValues;
                internal VisitPlanListPage root;
            }
        }
    }
}
