using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Core.Converter;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Views.Kv.AddKv
{
    /// <summary>
    /// Multi-line input row: the tip on the left (with the red mark of a required row), the editor
    /// on the right. Content binds two-way.
    /// </summary>
    public class InputEditorItemView : Grid, IInputElement
    {
        public static readonly BindableProperty TipProperty = InputElement.TipProperty;

        public static readonly BindableProperty MustInputProperty = InputElement.MustInputProperty;

        public static readonly BindableProperty PlaceHolderProperty = InputElement.PlaceHolderProperty;

        public static readonly BindableProperty ContentProperty = InputElement.ContentProperty;

        public static readonly BindableProperty EditorHeightRequestProperty =
            BindableProperty.Create(nameof(EditorHeightRequest), typeof(double), typeof(InputEditorItemView), 50d);

        public static readonly BindableProperty MaxEmsProperty =
            BindableProperty.Create(nameof(MaxEms), typeof(double), typeof(InputEditorItemView), 0d);

        public static readonly BindableProperty InputReadOnlyProperty =
            BindableProperty.Create(nameof(InputReadOnly), typeof(bool), typeof(InputEditorItemView), false);

        public InputEditorItemView()
        {
            ColumnSpacing = 0;
            ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.34, GridUnitType.Star) });
            ColumnDefinitions.Add(new ColumnDefinition { Width = new GridLength(.66, GridUnitType.Star) });
            Children.Add(InputViews.CreateTipLabel(this));
            var editor = InputViews.CreateEditor(this);
            SetColumn(editor, 1);
            Children.Add(editor);
        }

        public string Tip
        {
            get => (string)GetValue(TipProperty);
            set => SetValue(TipProperty, value);
        }

        public bool MustInput
        {
            get => (bool)GetValue(MustInputProperty);
            set => SetValue(MustInputProperty, value);
        }

        public string PlaceHolder
        {
            get => (string)GetValue(PlaceHolderProperty);
            set => SetValue(PlaceHolderProperty, value);
        }

        public string Content
        {
            get => (string)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public double EditorHeightRequest
        {
            get => (double)GetValue(EditorHeightRequestProperty);
            set => SetValue(EditorHeightRequestProperty, value);
        }

        /// <summary>
        /// Width of the editor in characters on Android; the text screen has no such limit.
        /// </summary>
        public double MaxEms
        {
            get => (double)GetValue(MaxEmsProperty);
            set => SetValue(MaxEmsProperty, value);
        }

        public bool InputReadOnly
        {
            get => (bool)GetValue(InputReadOnlyProperty);
            set => SetValue(InputReadOnlyProperty, value);
        }
    }

    /// <summary>
    /// Multi-line input row with the tip above the editor.
    /// </summary>
    public class InputEditorVerticalView : StackLayout, IInputElement
    {
        public static readonly BindableProperty TipProperty = InputElement.TipProperty;

        public static readonly BindableProperty MustInputProperty = InputElement.MustInputProperty;

        public static readonly BindableProperty PlaceHolderProperty = InputElement.PlaceHolderProperty;

        public static readonly BindableProperty ContentProperty = InputElement.ContentProperty;

        public static readonly BindableProperty EditorHeightRequestProperty = InputEditorItemView.EditorHeightRequestProperty;

        public static readonly BindableProperty MaxEmsProperty = InputEditorItemView.MaxEmsProperty;

        public static readonly BindableProperty InputReadOnlyProperty = InputEditorItemView.InputReadOnlyProperty;

        public InputEditorVerticalView()
        {
            Spacing = 8;
            Children.Add(InputViews.CreateTipLabel(this));
            Children.Add(InputViews.CreateEditor(this));
        }

        public string Tip
        {
            get => (string)GetValue(TipProperty);
            set => SetValue(TipProperty, value);
        }

        public bool MustInput
        {
            get => (bool)GetValue(MustInputProperty);
            set => SetValue(MustInputProperty, value);
        }

        public string PlaceHolder
        {
            get => (string)GetValue(PlaceHolderProperty);
            set => SetValue(PlaceHolderProperty, value);
        }

        public string Content
        {
            get => (string)GetValue(ContentProperty);
            set => SetValue(ContentProperty, value);
        }

        public double EditorHeightRequest
        {
            get => (double)GetValue(EditorHeightRequestProperty);
            set => SetValue(EditorHeightRequestProperty, value);
        }

        public double MaxEms
        {
            get => (double)GetValue(MaxEmsProperty);
            set => SetValue(MaxEmsProperty, value);
        }

        public bool InputReadOnly
        {
            get => (bool)GetValue(InputReadOnlyProperty);
            set => SetValue(InputReadOnlyProperty, value);
        }
    }

    /// <summary>
    /// The parts the input row views share, bound to the view's own properties.
    /// </summary>
    internal static class InputViews
    {
        internal static Label CreateTipLabel(BindableObject view)
        {
            var tip = new Span { FontSize = 16 };
            tip.SetBinding(Span.TextProperty, new Binding(nameof(IInputElement.Tip), source: view));
            var mark = new Span { FontSize = 10, TextColor = Color.Red };
            mark.SetBinding(Span.TextProperty, new Binding(nameof(IInputElement.MustInput), source: view, converter: new LabelMustInputSpanTextConverter()));
            return new Label { FormattedText = new FormattedString { Spans = { tip, new Span { Text = " " }, mark } } };
        }

        internal static Editor CreateEditor(BindableObject view)
        {
            var editor = new BorderlessEditor { FontSize = 16 };
            editor.SetBinding(Editor.TextProperty, new Binding(nameof(IInputElement.Content), BindingMode.TwoWay, source: view));
            editor.SetBinding(Editor.PlaceholderProperty, new Binding(nameof(IInputElement.PlaceHolder), source: view));
            editor.SetBinding(VisualElement.HeightRequestProperty, new Binding("EditorHeightRequest", source: view));
            editor.SetBinding(InputView.IsReadOnlyProperty, new Binding("InputReadOnly", source: view));
            return editor;
        }
    }
}
