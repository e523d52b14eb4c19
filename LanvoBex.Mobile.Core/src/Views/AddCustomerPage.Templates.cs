using LanvoBex.Mobile.Core.Views.AddCustomer;
using LanvoBex.Mobile.Core.Views.Base;
using LanvoBex.Mobile.Core.Views.Kv.AddKv;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views
{
    /// <summary>
    /// The row views InitializeComponent (AddCustomerPage.cs) gives its template selector, one per
    /// AddCustomerItemType, each bound to the row item: a text field, a picker, a divider, a
    /// check box, a remark, a multi-line field and the consumption subjects (rows of
    /// AddCustomerPage.SubjectItemView), and
    /// the N-type terminal row (AddCustomerPage.ChildCustomerItem).
    /// </summary>
    public partial class AddCustomerPage
    {
        private object CreateInputTemplate()
        {
            var view = new InputEntryItemView { Padding = new Thickness(0, 8) };
            view.SetBinding(InputEntryItemView.ContentProperty, "Content", BindingMode.TwoWay);
            view.SetBinding(InputEntryItemView.InputReadOnlyProperty, "InputReadOnly");
            view.SetBinding(InputEntryItemView.KeyboardProperty, "Keyboard");
            view.SetBinding(InputEntryItemView.MustInputProperty, "MustInput");
            view.SetBinding(InputEntryItemView.PlaceHolderProperty, "PlaceHolder");
            view.SetBinding(InputEntryItemView.TipProperty, "Tip");
            view.SetBinding(InputEntryItemView.UnitTextProperty, "UnitText");
            return view;
        }

        private object CreateSelectedTemplate()
        {
            var view = new SelectItemView { Padding = new Thickness(0, 8) };
            view.SetBinding(SelectItemView.ContentProperty, "Content");
            view.SetBinding(SelectItemView.MustInputProperty, "MustInput");
            view.SetBinding(SelectItemView.TipProperty, "Tip");
            view.SetBinding(SelectItemView.SelectCommandProperty, "SelectCommand");
            view.SetBinding(SelectItemView.NextIconProperty, "NextIcon");
            view.SetBinding(SelectItemView.NextIconCommandProperty, "RightAngelSelectCommand");
            view.SetBinding(IsVisibleProperty, "IsVisible");
            return view;
        }

        private object CreateDividerTemplate() => new DividerLayout();

        private object CreateCheckboxTemplate()
        {
            var view = new AddCustomerCheckboxLayout { Padding = new Thickness(0, 8) };
            view.SetBinding(AddCustomerCheckboxLayout.CheckClickCommandProperty, "CheckCommand");
            return view;
        }

        private object CreateRemarkTemplate()
        {
            var view = new RemarkLayout();
            view.SetBinding(RemarkLayout.TipProperty, "Tip");
            return view;
        }

        private object CreateInputEditorTemplate()
        {
            var view = new InputEditorItemView { EditorHeightRequest = Zoom("50", true) };
            view.SetBinding(InputEditorItemView.ContentProperty, "Content", BindingMode.TwoWay);
            view.SetBinding(InputEditorItemView.InputReadOnlyProperty, "InputReadOnly");
            view.SetBinding(InputEditorItemView.MaxEmsProperty, "MaxEms");
            view.SetBinding(InputEditorItemView.MustInputProperty, "MustInput");
            view.SetBinding(InputEditorItemView.PlaceHolderProperty, "PlaceHolder");
            view.SetBinding(InputEditorItemView.TipProperty, "Tip");
            return view;
        }

        /// <summary>A header with an add button over the consumption subjects added so far.</summary>
        private object CreateConsumptionSujectTemplate()
        {
            var title = new Label { FontAttributes = FontAttributes.Bold, HorizontalOptions = LayoutOptions.FillAndExpand, TextColor = Color.Black };
            title.SetBinding(Label.TextProperty, "Title");
            var add = new Button { Text = "添加", BackgroundColor = Color.Transparent };
            add.SetBinding(Button.CommandProperty, "AddButtonCommand");
            var subjects = new StackLayout { Spacing = 0 };
            subjects.SetBinding(BindableLayout.ItemsSourceProperty, "ChildItemsSource");
            BindableLayout.SetItemTemplate(subjects, new DataTemplate(CreateSubjectItemView));
            return new StackLayout
            {
                Children =
                {
                    new StackLayout { Orientation = StackOrientation.Horizontal, Children = { title, add } },
                    subjects
                }
            };
        }

        private object CreateDalviTorTerminalTemplate() => CreateChildCustomerItem();
    }
}
