// Stand-in for Android.Widget.EditText: a text view the user types into (its hint shows while it is empty).
using Android.Content;
using Android.Util;

namespace Android.Widget
{
    public class EditText : TextView
    {
        public EditText(Context context) : base(context)
        {
        }

        public EditText(Context context, IAttributeSet attrs) : base(context, attrs)
        {
        }

        public override string Hint { get; set; }
    }
}
