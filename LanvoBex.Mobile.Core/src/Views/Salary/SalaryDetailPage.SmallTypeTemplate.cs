/*
 * Builds in code the item view for one small-type entry on the salary detail page: a framed,
 * centered label whose colors follow the bound item's IsSelected, with a thin divider column
 * beside it. Tapping the frame sends the bound item to a command found on the element named
 * "viewModel". Named elements and resources are both found by walking parentValues in order, with
 * resources falling back to the application dictionary.
 */
using System.Collections.Generic;
using Xamarin.Forms;
using Xamarin.Forms.Internals;
using LanvoBex.Mobile.Core.Controls;

namespace LanvoBex.Mobile.Core.Views.Salary
{
    public partial class SalaryDetailPage : ToolbarPage
    {
        private sealed partial class SmallTypeTemplate
        {
            internal object LoadDataTemplate()
            {
                var grSearchType = new Grid { ColumnSpacing = 0d };
                grSearchType.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Auto });
                // The second column is a fixed 0.5-unit strip that holds the divider, so chips sit
                // flush with only the line between them.
                grSearchType.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(0.5) });
                grSearchType.RowDefinitions.Add(new RowDefinition { Height = new GridLength(32) });

                var frSearchTypeAll = new Frame
                {
                    HeightRequest = 32d,
                    HasShadow = false,
                    Padding = new Thickness(10d, 0d),
                    BackgroundColor = Color.White
                };

                var tapGesture = new TapGestureRecognizer();
                // The command source is resolved once, when the template is built, not when the
                // binding is applied.
                tapGesture.SetBinding(TapGestureRecognizer.CommandProperty, new Binding("SummarySmallTypeCommand", source: FindByName("viewModel")));
                // The "." path passes the whole bound item as the command parameter, so the
                // command knows which entry was tapped.
                tapGesture.SetBinding(TapGestureRecognizer.CommandParameterProperty, new Binding("."));
                frSearchTypeAll.GestureRecognizers.Add(tapGesture);

                // Setters exist for both the selected and unselected states, so the color is set
                // again when selection moves to another item.
                var frameSelectedTrigger = new DataTrigger(typeof(Frame)) { Binding = new Binding("IsSelected"), Value = "True" };
                frameSelectedTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = FindResource("PrimaryColor") });
                frSearchTypeAll.Triggers.Add(frameSelectedTrigger);

                var frameUnselectedTrigger = new DataTrigger(typeof(Frame)) { Binding = new Binding("IsSelected"), Value = "False" };
                frameUnselectedTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
                frSearchTypeAll.Triggers.Add(frameUnselectedTrigger);

                var lbSearchTypeAll = new Label
                {
                    FontSize = 14d,
                    TextColor = (Color)FindResource("TextColorDrak"),
                    HorizontalOptions = LayoutOptions.Center,
                    VerticalOptions = LayoutOptions.Center
                };
                lbSearchTypeAll.SetBinding(Label.TextProperty, new Binding("SmallTypeName"));

                var labelSelectedTrigger = new DataTrigger(typeof(Label)) { Binding = new Binding("IsSelected"), Value = "True" };
                labelSelectedTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = Color.White });
                lbSearchTypeAll.Triggers.Add(labelSelectedTrigger);

                var labelUnselectedTrigger = new DataTrigger(typeof(Label)) { Binding = new Binding("IsSelected"), Value = "False" };
                labelUnselectedTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = FindResource("TextColorDrak") });
                lbSearchTypeAll.Triggers.Add(labelUnselectedTrigger);

                frSearchTypeAll.Content = lbSearchTypeAll;
                grSearchType.Children.Add(frSearchTypeAll);

                var boxViewSmallTypeLineAll = new BoxView
                {
                    HeightRequest = 32d,
                    WidthRequest = 0.5,
                    BackgroundColor = (Color)FindResource("BorderColor")
                };
                Grid.SetColumn(boxViewSmallTypeLineAll, 1);
                // The inverse converter hides the divider when IsLast is true, so no line trails
                // the final entry.
                boxViewSmallTypeLineAll.SetBinding(VisualElement.IsVisibleProperty, new Binding("IsLast", converter: (IValueConverter)FindResource("BooleanInverseConverter")));
                grSearchType.Children.Add(boxViewSmallTypeLineAll);

                return grSearchType;
            }

            private object FindByName(string name)
            {
                foreach (var parent in parentValues)
                {
                    // The first name scope in parentValues that knows the name wins, so earlier
                    // entries take priority over later ones.
                    if (parent is BindableObject bindable && NameScope.GetNameScope(bindable)?.FindByName(name) is object found)
                        return found;
                }
                return null;
            }

            private object FindResource(string key)
            {
                foreach (var parent in parentValues)
                {
                    // Element-level dictionaries are searched before the application's, so a page
                    // can override an app-wide resource under the same key.
                    if (parent is VisualElement element && element.Resources != null && element.Resources.TryGetValue(key, out var value))
                        return value;
                }
                if (Application.Current != null && Application.Current.Resources.TryGetValue(key, out var appValue))
                    return appValue;
                // A missing key throws instead of returning null, so building the template fails
                // at once rather than later in a cast or setter.
                throw new KeyNotFoundException($"StaticResource not found for key {key}");
            }
        }
    }
}
