/*
 * Defines a Grid-based filter container that exposes a Content view plus reset and commit
 * commands, each with its own parameter, as bindable properties so a page can set or bind them.
 * All five properties default to null and use one-way binding from the source to this control.
 * Both constructors build the compiled XAML first, and the internal one then fills Content from a
 * factory.
 */
using System;
using System.Runtime.CompilerServices;
using System.Windows.Input;
using Xamarin.Forms;
using Xamarin.Forms.Xaml;

namespace LanvoBex.Mobile.Component.Widget
{
    [XamlCompilation(XamlCompilationOptions.Compile)]
    public partial class FilterLayout : Grid
    {
        #region 基础属性

        /// <summary>
        /// Backed by a BindableProperty so Content can be set from XAML markup or through a
        /// binding, not only from code.
        /// </summary>
        public static readonly BindableProperty ContentProperty =
            BindableProperty.Create(nameof(Content), typeof(View), typeof(FilterLayout), null,
                BindingMode.OneWay);

        /// <summary>
        ///     The layout's Content.
        /// </summary>
        public View Content
        {
            get => (View)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }
        
        /// <summary>
        /// Reset and commit each pair an ICommand with a separate parameter property, so the
        /// command and the value meant for it can be bound independently.
        /// </summary>
        public static readonly BindableProperty ResetCommandProperty = BindableProperty.Create(nameof(ResetCommand), typeof(ICommand), typeof(FilterLayout), default(ICommand), BindingMode.OneWay);

        public ICommand ResetCommand
        {
            get => (ICommand) GetValue(ResetCommandProperty);
            set => SetValue(ResetCommandProperty, value);
        }
        
        public static readonly BindableProperty ResetCommandParameterProperty = BindableProperty.Create(nameof(ResetCommandParameter), typeof(object), typeof(FilterLayout), null, BindingMode.OneWay);

        public object ResetCommandParameter
        {
            get => GetValue(ResetCommandParameterProperty);
            set => SetValue(ResetCommandParameterProperty, value);
        }
        
        public static readonly BindableProperty CommitCommandProperty = BindableProperty.Create(nameof(CommitCommand), typeof(ICommand), typeof(FilterLayout), default(ICommand), BindingMode.OneWay);

        public ICommand CommitCommand
        {
            get => (ICommand) GetValue(CommitCommandProperty);
            set => SetValue(CommitCommandProperty, value);
        }
        
        public static readonly BindableProperty CommitCommandParameterProperty = BindableProperty.Create(nameof(CommitCommandParameter), typeof(object), typeof(FilterLayout), null, BindingMode.OneWay);

        public object CommitCommandParameter
        {
            get => GetValue(CommitCommandParameterProperty);
            set => SetValue(CommitCommandParameterProperty, value);
        }
        
        #endregion
        
        public FilterLayout()
        {
            // Loads the compiled XAML markup; without this call the control's declared children
            // are never created.
            InitializeComponent();
        }

        /// <summary>
        /// Builds the XAML tree before assigning Content; a null factory is skipped by the
        /// null-conditional call and leaves Content at its null default.
        /// </summary>
        internal FilterLayout(Func<View> content)
        {
            InitializeComponent();
            Content = content?.Invoke();
        }
    }
}
