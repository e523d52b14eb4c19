/*
 * Filter panel that wraps caller-supplied content in a FilterLayout and forwards its reset and
 * commit commands. The constructor loads the XAML and then sets the inherited
 * FilterContentTemplate to a template that builds a new FilterLayout each time it is realised.
 * Each layout gets a factory producing a view from ContentTemplate, and its four command
 * properties are bound to the matching properties here.
 */
using System.Windows.Input;

using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Component.Widget
{
    /// <summary>
    /// 筛选
    /// 适用于二级筛选
    /// </summary>
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterContentLayout : FilterMaskLayout
    {
        /// <summary>
        /// All five bindable properties have no default, so each is null until it is set or bound.
        /// </summary>
        public static readonly BindableProperty ResetCommandProperty = BindableProperty.Create("ResetCommand", typeof(ICommand), typeof(FilterContentLayout));
        public static readonly BindableProperty ResetCommandParameterProperty = BindableProperty.Create("ResetCommandParameter", typeof(object), typeof(FilterContentLayout));
        public static readonly BindableProperty CommitCommandProperty = BindableProperty.Create("CommitCommand", typeof(ICommand), typeof(FilterContentLayout));
        public static readonly BindableProperty CommitCommandParameterProperty = BindableProperty.Create("CommitCommandParameter", typeof(object), typeof(FilterContentLayout));
        public static readonly BindableProperty ContentTemplateProperty = BindableProperty.Create("ContentTemplate", typeof(DataTemplate), typeof(FilterContentLayout));
        public DataTemplate ContentTemplate
        {
            get { return (DataTemplate)GetValue(ContentTemplateProperty); }
            set { SetValue(ContentTemplateProperty, value); }
        }

        public ICommand ResetCommand
        {
            get { return (ICommand)GetValue(ResetCommandProperty); }
            set { SetValue(ResetCommandProperty, value); }
        }

        public ICommand CommitCommand
        {
            get { return (ICommand)GetValue(CommitCommandProperty); }
            set { SetValue(CommitCommandProperty, value); }
        }

        public object ResetCommandParameter
        {
            get { return GetValue(ResetCommandParameterProperty); }
            set { SetValue(ResetCommandParameterProperty, value); }
        }

        public object CommitCommandParameter
        {
            get { return GetValue(CommitCommandParameterProperty); }
            set { SetValue(CommitCommandParameterProperty, value); }
        }
        public FilterContentLayout()
        {
            InitializeComponent();
            FilterContentTemplate = GenerateFilterContent();
        }

        DataTemplate GenerateFilterContent()
        {
            return new DataTemplate(() =>
            {
                // The factory reads ContentTemplate only when invoked, so a template set after
                // construction still applies, and content that is not a View yields null.
                // BindingContext is copied once when the layout is built rather than bound, so a
                // later context change here does not reach a layout that already exists.
                var layout = new FilterLayout(() => ContentTemplate.CreateContent() as View)
                {
                    BindingContext = BindingContext,
                    HorizontalOptions = LayoutOptions.FillAndExpand,
                    VerticalOptions = LayoutOptions.Start
                };
                // Bindings with this control as their source let commands and parameters assigned
                // later still reach the layout.
                layout.SetBinding(FilterLayout.CommitCommandProperty, new Binding("CommitCommand", source: this));
                layout.SetBinding(FilterLayout.CommitCommandParameterProperty, new Binding("CommitCommandParameter", source: this));
                layout.SetBinding(FilterLayout.ResetCommandProperty, new Binding("ResetCommand", source: this));
                layout.SetBinding(FilterLayout.ResetCommandParameterProperty, new Binding("ResetCommandParameter", source: this));
                return layout;
            });
        }
    }
}
