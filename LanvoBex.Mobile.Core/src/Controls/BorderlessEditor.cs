using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Editor drawn without the platform underline, with padding, a line limit and text gravity.
    /// </summary>
    public class BorderlessEditor : Editor
    {
        public static readonly BindableProperty PaddingProperty =
            BindableProperty.Create(nameof(Padding), typeof(Thickness), typeof(BorderlessEditor), default(Thickness));

        public static readonly BindableProperty MaxLinesProperty =
            BindableProperty.Create(nameof(MaxLines), typeof(int), typeof(BorderlessEditor), -1);

        public static readonly BindableProperty TextGravityProperty =
            BindableProperty.Create(nameof(TextGravity), typeof(Gravity), typeof(BorderlessEditor), default(Gravity));

        /// <summary>Editing true puts the caret in it, false takes it out.</summary>
        public static readonly BindableProperty EditingProperty =
            BindableProperty.Create(nameof(Editing), typeof(bool), typeof(BorderlessEditor), false,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var editor = (BorderlessEditor)bindable;
                    if ((bool)newValue)
                    {
                        editor.Focus();
                    }
                    else
                    {
                        editor.Unfocus();
                    }
                });

        public bool Editing
        {
            get => (bool)GetValue(EditingProperty);
            set => SetValue(EditingProperty, value);
        }

        public Thickness Padding
        {
            get => (Thickness)GetValue(PaddingProperty);
            set => SetValue(PaddingProperty, value);
        }

        public int MaxLines
        {
            get => (int)GetValue(MaxLinesProperty);
            set => SetValue(MaxLinesProperty, value);
        }

        public Gravity TextGravity
        {
            get => (Gravity)GetValue(TextGravityProperty);
            set => SetValue(TextGravityProperty, value);
        }
    }
}
