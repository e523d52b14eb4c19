/*
 * Builds a filter panel from category data when the view is constructed. The constructor binds the
 * view to `CategoryDefinitionViewModel.Instance` and then calls `CreateUI`. `CreateUI` walks each
 * section definition in order and adds a grid to `MainStackLayout` for each one. Each grid holds
 * one button per item definition. Every button comes from a shared static template, and its
 * position, text, command and selected colours are bound to its item definition.
 */
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

using LanvoBex.Mobile.Core.Helpers;
using LanvoBex.Mobile.Core.Models;
using LanvoBex.Mobile.Core.ViewModels;
using LanvoBex.Mobile.Core.Localizations;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Views.Bills.Sedo;
using Rg.Plugins.Popup.Services;


namespace LanvoBex.Mobile.Core.Views.Bills.Sedo.SubViews
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class SedoFilterLayout : ContentView
    {
        // Models
        public CategoryDefinitionViewModel MainData { get; set; }

        // 필터 항목 버튼 템플릿.
        private static readonly DataTemplate FilterItemTemplate = new DataTemplate(CreateFilterItemButton);

        /// <summary>
        /// `CreateUI` fills `MainStackLayout`, so it is called only after `InitializeComponent` has
        /// built the XAML content.
        /// </summary>
        public SedoFilterLayout()
        {
            this.InitializeComponent();

            // `MainData` must be assigned before `CreateUI`, which reads `SectionDefinitions` from
            // it.
            BindingContext = MainData = CategoryDefinitionViewModel.Instance;
            CreateUI();
        }

        /// <summary>
        /// The template calls this factory, and each call returns a new button in the unselected
        /// colours. Its bindings stay unresolved until the caller sets a `BindingContext`.
        /// </summary>
        private static object CreateFilterItemButton()
        {
            Button button = new Button()
            {
                Padding = new Thickness(0, 0),
                BackgroundColor = (Color)Application.Current.Resources["NormalBgColor"],
                CornerRadius = 4,
                FontSize = (double)Application.Current.Resources["TextSizeNormal"],
                HeightRequest = 32,
                TextColor = (Color)Application.Current.Resources["TextColor666Gray"],
            };

            // `Row` and `Column` from the item definition place the button inside its section's
            // grid. Two items with the same cell would overlap.
            button.SetBinding(Grid.RowProperty, new Binding("Row"));
            button.SetBinding(Grid.ColumnProperty, new Binding("Column"));
            button.SetBinding(Button.CommandProperty, new Binding("ClickCommand"));
            button.SetBinding(Button.TextProperty, new Binding    ("Text"));

            // The two triggers switch the colours by the bound `IsSelect` value. This one restores
            // the normal background and grey text.
            button.Triggers.Add(new DataTrigger(typeof(Button))
            {
                Binding = new Binding("IsSelect"),
                Value = "False",

                Setters =
                {
                    new Setter
                    {
                        // `Layout.BackgroundColorProperty` is the inherited `VisualElement`
                        // background property, so it applies to a `Button` as well.
                        Property = Layout.BackgroundColorProperty,
                        Value = Application.Current.Resources["NormalBgColor"]
                    },
                    new Setter
                    {
                        Property = Button.TextColorProperty,
                        Value = Application.Current.Resources["TextColor666Gray"]
                    }
                }
            });

            // When the item is selected, the button takes the `ButtonSelectBgColor` background and
            // `PrimaryColor` text.
            button.Triggers.Add(new DataTrigger(typeof(Button))
            {
                Binding = new Binding("IsSelect"),
                Value = "True",

                Setters =
                {
                    new Setter
                    {
                        Property = Layout.BackgroundColorProperty,
                        Value = Application.Current.Resources["ButtonSelectBgColor"]
                    },
                    new Setter
                    {
                        Property = Button.TextColorProperty,
                        Value = Application.Current.Resources["PrimaryColor"]
                    }
                }
            });

            return button;
        }

        /// <summary>
        /// Each call appends one container per section, in the order of `SectionDefinitions`.
        /// </summary>
        private void CreateUI()
        {
            /// 동적 UI 생성.
            for (int sectionIndex = 0; sectionIndex < MainData.SectionDefinitions.Count; sectionIndex ++)
            {
                // 섹션 컨테이너.
                StackLayout sectionContainer = new StackLayout()
                {
                    Orientation = StackOrientation.Vertical,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.FillAndExpand,
                };

                // 아이템을 섹션별로 추가
                Grid grid = new Grid() { Padding = 3, RowSpacing = 3, ColumnSpacing = 3};

                sectionContainer.Children.Add(grid);
                MainStackLayout.Children.Add(sectionContainer);

                foreach (var itemDef in MainData.SectionDefinitions[sectionIndex].ItemDefinitions)
                {
                    // Setting `BindingContext` to the item definition lets the template's `Row`,
                    // `Column`, `ClickCommand`, `Text` and `IsSelect` bindings resolve against
                    // that item.
                    Button button = (Button)FilterItemTemplate.CreateContent();
                    button.BindingContext = itemDef;

                    grid.Children.Add(button);
                }
            }
        }
    }
}
