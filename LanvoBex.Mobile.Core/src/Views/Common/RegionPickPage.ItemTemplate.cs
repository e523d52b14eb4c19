/*
 * Builds the row template for the region picker: each row is a fixed-height cell whose label shows
 * the item's Name and switches between active and normal styles as the item's Selected value
 * changes, with styles looked up in page resources before application resources.
 */
namespace LanvoBex.Mobile.Core.Views.Common
{
    #region Using Directives

    using LanvoBex.Mobile.Core.Controls;
    using Xamarin.Forms;

    #endregion

    public partial class RegionPickPage : DataPickPage
    {
        private DataTemplate CreateItemTemplate()
        {
            // The factory runs for each cell the list creates, so the style lookups inside it
            // happen once per cell rather than once overall.
            return new DataTemplate(() =>
            {
                var grid = new Grid { HeightRequest = 48 };

                var nameLable = new Label
                {
                    Style = FindStyle("ItemLabelStyle")
                };

                nameLable.SetBinding(Label.TextProperty, new Binding("Name"));
                // Two triggers are used: one applies the active style when Selected matches
                // "True", and the other restores the normal style when it matches "False".
                nameLable.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("Selected"),
                    Value = "True",
                    Setters =
                    {
                        new Setter
                        {
                            Property = Label.StyleProperty,
                            Value = FindStyle("ItemLabelStyle.Active")
                        }
                    }
                });
                nameLable.Triggers.Add(new DataTrigger(typeof(Label))
                {
                    Binding = new Binding("Selected"),
                    Value = "False",
                    Setters =
                    {
                        new Setter
                        {
                            Property = Label.StyleProperty,
                            Value = FindStyle("ItemLabelStyle.Normal")
                        }
                    }
                });

                grid.Children.Add(nameLable);

                return new ViewCell { View = grid };
            });
        }

        private Style FindStyle(string key)
        {
            // When the page has no resource dictionary, or the key is absent from it, the lookup
            // falls through to the application's resources.
            if (Resources != null && Resources.TryGetValue(key, out var value))
            {
                return (Style)value;
            }

            return (Style)Application.Current.Resources[key];
        }
    }
}
