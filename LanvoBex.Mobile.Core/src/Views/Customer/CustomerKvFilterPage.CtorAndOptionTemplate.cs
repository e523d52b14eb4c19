/*
 * Builds a filter popup whose option buttons come from a data template. The constructor loads the
 * page markup and keeps its binding context as the view model. LoadDataTemplate creates one styled
 * button per bound option item. Each button takes its grid cell, label and selection state from
 * the item, sends the item itself as the command parameter, and switches its colours through
 * triggers on IsSelect.
 */
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.ViewModels.Customer;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Customer
{
    public partial class CustomerKvFilterPage : LayoutPopupPage
    {
        public CustomerKvFilterPage()
        {
            InitializeComponent();
            // InitializeComponent has to run first because the cast reads whatever BindingContext
            // exists after it; a context of another type makes the cast throw.
            _viewModel = (CustomerKvFilterViewModel)BindingContext;
            // Tapping the dimmed area outside the popup leaves it open.
            CloseWhenBackgroundIsClicked = false;
        }
        public DataTemplate LoadDataTemplate()
        {
            // The factory runs once for each item the template is applied to, so every option gets
            // its own button and trigger set.
            return new DataTemplate(() =>
            {
                var button = new Button();
                // Row and Column on the item place the button, e.g. Row 1, Column 2 puts it in the
                // second row and third column, spanning one column.
                button.SetBinding(Grid.RowProperty, new Binding("Row"));
                button.SetBinding(Grid.ColumnProperty, new Binding("Column"));
                button.SetValue(Grid.ColumnSpanProperty, 1);
                button.BackgroundColor = (Color)Application.Current.Resources["NormalBgColor"];
                button.FontSize = (double)Application.Current.Resources["TextSizeNormal"];
                button.TextColor = (Color)Application.Current.Resources["TextColor666Gray"];
                // The command is looked up on the given view model as binding source rather than
                // on the item, while the "." path passes the whole item as parameter.
                button.SetBinding(Button.CommandProperty, new Binding("FilterButtonClickCommand", BindingMode.Default, null, null, null, viewModel));
                button.SetBinding(Button.CommandParameterProperty, new Binding("."));
                button.SetValue(Button.CornerRadiusProperty, 4);
                button.SetValue(HeightRequestProperty, 32d);
                button.SetValue(Button.PaddingProperty, new Thickness(0d, 0d, 0, 0));
                button.SetBinding(Button.TextProperty, "Text");
                // The four triggers pair off on IsSelect: false restores the normal background and
                // grey text, true applies the selected background and primary-colour text.
                var btTrigger = new DataTrigger(typeof(Button));
                btTrigger.Binding = new Binding("IsSelect");
                btTrigger.Value = "False";
                var setterButton = new Setter();
                setterButton.Property = Button.BackgroundColorProperty;
                setterButton.Value = (Color)Application.Current.Resources["NormalBgColor"];
                btTrigger.Setters.Add(setterButton);
                button.Triggers.Add(btTrigger);

                var btTrigger1 = new DataTrigger(typeof(Button));
                btTrigger1.Binding = new Binding("IsSelect");
                btTrigger1.Value = "True";
                var setterButton1 = new Setter();
                setterButton1.Property = Button.BackgroundColorProperty;
                setterButton1.Value = (Color)Application.Current.Resources["ButtonSelectBgColor"];
                btTrigger1.Setters.Add(setterButton1);
                button.Triggers.Add(btTrigger1);

                var btTrigger2 = new DataTrigger(typeof(Button));
                btTrigger2.Binding = new Binding("IsSelect");
                btTrigger2.Value = "False";
                var setterButton2 = new Setter();
                setterButton2.Property = Button.TextColorProperty;
                setterButton2.Value = (Color)Application.Current.Resources["TextColor666Gray"];
                btTrigger2.Setters.Add(setterButton2);
                button.Triggers.Add(btTrigger2);

                var btTrigger3 = new DataTrigger(typeof(Button));
                btTrigger3.Binding = new Binding("IsSelect");
                btTrigger3.Value = "True";
                var setterButton3 = new Setter();
                setterButton3.Property = Button.TextColorProperty;
                setterButton3.Value = (Color)Application.Current.Resources["PrimaryColor"];
                btTrigger3.Setters.Add(setterButton3);
                button.Triggers.Add(btTrigger3);

                return button;

            });
        }
    }
}
