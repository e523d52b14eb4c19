using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Controls
{
    /// <summary>
    /// Borderless multi-line editor that scrolls its own text inside a scrolling page (the platform
    /// renderer sets it up). Editing true puts the caret in it, false takes it out.
    /// </summary>
    public class FixScrollEnableEditor : BorderlessEditor
    {
        public static readonly BindableProperty EditingProperty =
            BindableProperty.Create(nameof(Editing), typeof(bool), typeof(FixScrollEnableEditor), false,
                propertyChanged: (bindable, oldValue, newValue) =>
                {
                    var editor = (FixScrollEnableEditor)bindable;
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
    }
}
