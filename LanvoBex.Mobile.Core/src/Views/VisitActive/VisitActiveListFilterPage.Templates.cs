using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.VisitActive
{
    /// <summary>
    /// The option buttons of the filter: key-person options and reply options, each a button that
    /// runs the view model's select command with its option.
    /// </summary>
    public partial class VisitActiveListFilterPage
    {
        private sealed class ReplyTypeOptionTemplate
        {
            internal object[] parentValues;
            internal VisitActiveListFilterPage root;

            internal object LoadDataTemplate() => new ReplyTypeButtonTemplate { parentValues = parentValues }.LoadDataTemplate();
        }

        private sealed partial class ReplyTypeButtonTemplate
        {
            internal object[] parentValues;
        }

        private sealed class CruxTypeOptionTemplate
        {
            internal object[] parentValues;
            internal VisitActiveListFilterPage root;

            internal object LoadDataTemplate()
            {
                var button = new Button
                {
                    HeightRequest = 32d,
                    Padding = new Thickness(0d),
                    BackgroundColor = (Color)Application.Current.Resources["BackgroundF7"],
                    TextColor = (Color)Application.Current.Resources["TextColorDrak"],
                    FontSize = (double)Application.Current.Resources["TextSizeNormal"]
                };
                button.SetBinding(Button.TextProperty, "Text");
                button.SetBinding(Button.CommandProperty, new Binding("CruxTypeSelectCommand", source: root.viewModel));
                button.SetBinding(Button.CommandParameterProperty, ".");
                var selectedTrigger = new DataTrigger(typeof(Button)) { Binding = new Binding("IsSelected"), Value = "True" };
                selectedTrigger.Setters.Add(new Setter { Property = VisualElement.BackgroundColorProperty, Value = Application.Current.Resources["PrimaryColor"] });
                selectedTrigger.Setters.Add(new Setter { Property = Button.TextColorProperty, Value = Color.White });
                button.Triggers.Add(selectedTrigger);
                return button;
            }
        }
    }
}
