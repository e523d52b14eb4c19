// Stand-in for Android.Widget.TextView: a view that shows a text, in a colour; the text screen prints the text.
using Android.Content;
using Android.Graphics;
using Android.Util;
using Android.Views;

namespace Android.Widget
{
    public partial class TextView : View
    {
        public TextView(Context context) : base(context)
        {
        }

        public TextView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        private string _text;

        /// <summary>The text; a change is told to the TextChanged handlers.</summary>
        public virtual string Text
        {
            get => _text;
            set
            {
                var before = _text;
                _text = value;
                if (before != value) TextChanged?.Invoke(this, new Android.Text.TextChangedEventArgs(value, 0, before?.Length ?? 0, value?.Length ?? 0));
            }
        }

        public Color CurrentTextColor { get; private set; } = Color.Black;

        public void SetTextColor(Color color)
        {
            CurrentTextColor = color;
            Invalidate();
        }
    }
}
