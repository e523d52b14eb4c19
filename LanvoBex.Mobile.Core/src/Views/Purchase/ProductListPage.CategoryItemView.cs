/*
 * Builds, in code, one category entry for the product list: a tappable header row holding a
 * selection bar, the category name and a red count badge, stacked above a list of subordinate
 * entries. Every visual state comes from bindings on the entry's binding context: IsSelected
 * drives the header background, bar and label style, SelectedProductCount drives the badge,
 * Children and ShowSubordinates fill and show the lower list, and a tap runs SelectCommand.
 * Colours and converters are looked up through GetStaticResource, which checks the page's own
 * resources first and then the application's.
 */
using LanvoBex.Mobile.Core.ViewModels.Purchase;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;
using Xamarin.CommunityToolkit.UI.Views;
using System.ComponentModel.Design;
using Xamarin.CommunityToolkit.UI;

namespace LanvoBex.Mobile.Core.Views.Purchase
{
    public partial class ProductListPage : ContentPage
    {
        public ProductListPage()
        {
            #region InitializeCompoent
            // Loads the page's XAML, which also fills the page-level Resources that
            // GetStaticResource checks first.
            InitializeComponent();
            #endregion

        }

        /// <summary>
        /// Returns the page resource for the key when present; otherwise it uses the application
        /// dictionary, whose indexer throws if the key is missing there too.
        /// </summary>
        private object GetStaticResource(string key)
        {
            if (Resources != null && Resources.TryGetValue(key, out var value))
                return value;
            return Application.Current.Resources[key];
        }

        private View CreateCategoryItemView()
        {
            var header = new Grid
            {
                BackgroundColor = Color.FromRgb(248, 248, 248),
                ColumnSpacing = 0,
                HeightRequest = 50
            };
            // Column 0 is a fixed 4-unit strip for the selection bar; column 1 takes the rest and
            // is shared by the name label and the badge.
            header.ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(4) });
            header.ColumnDefinitions.Add(new ColumnDefinition { Width = GridLength.Star });

            var tap = new TapGestureRecognizer { NumberOfTapsRequired = 1 };
            tap.SetBinding(TapGestureRecognizer.CommandProperty, "SelectCommand");
            header.GestureRecognizers.Add(tap);

            // When IsSelected becomes true the header turns white; when it turns false the trigger
            // is undone and the light grey background returns.
            var headerTrigger = new DataTrigger(typeof(Grid))
            {
                Binding = new Binding("IsSelected"),
                Value = true
            };
            headerTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Color.White });
            header.Triggers.Add(headerTrigger);

            var indicator = new BoxView
            {
                HeightRequest = 16,
                VerticalOptions = LayoutOptions.CenterAndExpand,
                BackgroundColor = (Color)GetStaticResource("PrimaryColor")
            };
            Grid.SetColumn(indicator, 0);
            // Only the selected entry shows the coloured bar.
            indicator.SetBinding(VisualElement.IsVisibleProperty, "IsSelected");
            header.Children.Add(indicator);

            var nameLabel = new Label
            {
                Margin = new Thickness(8, 0),
                VerticalOptions = LayoutOptions.CenterAndExpand,
                LineBreakMode = LineBreakMode.TailTruncation,
                TextColor = Color.FromRgb(51, 51, 51),
                FontAttributes = FontAttributes.None,
                FontSize = 14
            };
            Grid.SetColumn(nameLabel, 1);
            nameLabel.SetBinding(Label.TextProperty, "Name");

            var labelTrigger = new DataTrigger(typeof(Label))
            {
                Binding = new Binding("IsSelected"),
                Value = true
            };
            // The selected name takes the primary colour and bold font; both setters revert
            // together when IsSelected goes false.
            labelTrigger.Setters.Add(new Setter { Property = Label.TextColorProperty, Value = GetStaticResource("PrimaryColor") });
            labelTrigger.Setters.Add(new Setter { Property = Label.FontAttributesProperty, Value = FontAttributes.Bold });
            nameLabel.Triggers.Add(labelTrigger);
            header.Children.Add(nameLabel);

            var countBadge = new AvatarView
            {
                Size = 14,
                FontSize = 10,
                Color = Color.Red,
                TextColor = Color.White,
                HorizontalOptions = LayoutOptions.End,
                VerticalOptions = LayoutOptions.Start,
                Margin = new Thickness(0, 0, 2, 0)
            };
            countBadge.SetValue(AvatarView.CornerRadiusProperty, 6.5);
            // The badge shares column 1 with the label and sits at its top-right corner through
            // the End/Start options.
            Grid.SetColumn(countBadge, 1);
            // Visibility passes the count through the resource converter with parameter "0", while
            // the text binding shows the raw count.
            countBadge.SetBinding(VisualElement.IsVisibleProperty, new Binding("SelectedProductCount",
                converter: (IValueConverter)GetStaticResource("NumberGreaterThanConverter"),
                converterParameter: "0"));
            countBadge.SetBinding(AvatarView.TextProperty, "SelectedProductCount");
            header.Children.Add(countBadge);

            var subordinates = new StackLayout
            {
                BackgroundColor = Color.White
            };
            // Each item in Children is rendered with the template from
            // CreateSecondaryCategoryItemTemplate, and the whole list hides when ShowSubordinates
            // is false.
            subordinates.SetBinding(BindableLayout.ItemsSourceProperty, "Children");
            subordinates.SetBinding(VisualElement.IsVisibleProperty, "ShowSubordinates");
            BindableLayout.SetItemTemplate(subordinates, CreateSecondaryCategoryItemTemplate());

            // Zero spacing keeps the subordinate list flush under the header.
            var root = new StackLayout { Spacing = 0 };
            root.Children.Add(header);
            root.Children.Add(subordinates);
            return root;
        }
    }
}
