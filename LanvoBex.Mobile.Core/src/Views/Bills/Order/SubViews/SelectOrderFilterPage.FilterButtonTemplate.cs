/*
 * Builds, in code, the item template for the popup's filter buttons. Each button binds its grid
 * cell, command and label to its bound item, and data triggers on IsSelect switch it between an
 * unselected and a selected colour scheme. Colours and sizes are looked up through FindResource,
 * which checks the page's resources before the application's.
 */
using Rg.Plugins.Popup.Pages;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using LanvoBex.Mobile.Core.Controls;

namespace LanvoBex.Mobile.Core.Views.Bills.Order.SubViews
{
    public partial class SelectOrderFilterPage : LayoutPopupPage
    {
        public SelectOrderFilterPage()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// A new DataTemplate is made on every read, and CreateFilterButton is its factory, run
        /// once per templated item.
        /// </summary>
        private DataTemplate FilterButtonTemplate => new DataTemplate(this.CreateFilterButton);

        private object CreateFilterButton()
        {
            // The starting colours match the unselected look, so the button shows that look until
            // a trigger applies.
            var button = new Button
            {
                Padding = new Thickness(0d, 0d),
                BackgroundColor = (Color)this.FindResource("BackgroundF7"),
                CornerRadius = 4,
                FontSize = (double)this.FindResource("TextSizeNormal"),
                HeightRequest = 32d,
                TextColor = (Color)this.FindResource("TextColorDrak"),
            };

            // Row and Column only take effect while the button is a child of a Grid.
            button.SetBinding(Grid.RowProperty, new Binding("Row"));
            button.SetBinding(Grid.ColumnProperty, new Binding("Column"));
            button.SetBinding(Button.CommandProperty, new Binding("ClickCommand"));
            button.SetBinding(Button.TextProperty, new Binding("Text"));

            // The False and True triggers keep the background in step with IsSelect; otherwise the
            // BackgroundF7 set above remains.
            button.Triggers.Add(new DataTrigger(typeof(Button))
            {
                Binding = new Binding("IsSelect"),
                Value = "False",
                Setters =
                {
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = this.FindResource("BackgroundF7") }
                }
            });

            button.Triggers.Add(new DataTrigger(typeof(Button))
            {
                Binding = new Binding("IsSelect"),
                Value = "True",
                Setters =
                {
                    new Setter { Property = VisualElement.BackgroundColorProperty, Value = this.FindResource("PrimaryColor") }
                }
            });

            button.Triggers.Add(new DataTrigger(typeof(Button))
            {
                Binding = new Binding("IsSelect"),
                Value = "False",
                Setters =
                {
                    new Setter { Property = Button.TextColorProperty, Value = this.FindResource("TextColorDrak") }
                }
            });

            // Selected text is fixed white rather than a resource.
            button.Triggers.Add(new DataTrigger(typeof(Button))
            {
                Binding = new Binding("IsSelect"),
                Value = "True",
                Setters =
                {
                    new Setter { Property = Button.TextColorProperty, Value = Color.White }
                }
            });

            return button;
        }

        /// <summary>
        /// A key found in both dictionaries resolves to the page's value; a key found in neither
        /// makes the application dictionary's indexer throw.
        /// </summary>
        private object FindResource(string key)
        {
            if (this.Resources != null && this.Resources.TryGetValue(key, out var value))
            {
                return value;
            }

            return Application.Current.Resources[key];
        }
    }
}
