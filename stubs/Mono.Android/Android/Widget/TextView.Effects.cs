// Stand-in for more of Android.Widget.TextView (the parts effects and bindings use): its hint (shown while the text
// is empty), its keyboard's input type, where a text too long is cut, and the changes of its text.
using System;

namespace Android.Widget
{
    public partial class TextView
    {
        public virtual string Hint { get; set; }

        public Android.Text.InputTypes InputType { get; set; } = Android.Text.InputTypes.ClassText;

        public Android.Text.TextUtils.TruncateAt Ellipsize { get; set; }

        public event EventHandler<Android.Text.TextChangedEventArgs> TextChanged;
    }

    public class CheckedTextView : TextView
    {
        public CheckedTextView(Android.Content.Context context) : base(context)
        {
        }

        public bool Checked { get; set; }
    }

    public class Button : TextView
    {
        public Button(Android.Content.Context context) : base(context)
        {
        }
    }

    /// <summary>A button with a checked state; a change is told to the CheckedChange handlers.</summary>
    public class CompoundButton : Button
    {
        private bool _checked;

        public CompoundButton(Android.Content.Context context) : base(context)
        {
        }

        public bool Checked
        {
            get => _checked;
            set
            {
                if (_checked == value) return;
                _checked = value;
                CheckedChange?.Invoke(this, new CheckedChangeEventArgs(value));
            }
        }

        public event EventHandler<CheckedChangeEventArgs> CheckedChange;

        public class CheckedChangeEventArgs : EventArgs
        {
            public CheckedChangeEventArgs(bool isChecked) => IsChecked = isChecked;

            public bool IsChecked { get; }
        }
    }

    public class CheckBox : CompoundButton
    {
        public CheckBox(Android.Content.Context context) : base(context)
        {
        }
    }

    public class Switch : CompoundButton
    {
        public Switch(Android.Content.Context context) : base(context)
        {
        }
    }

    /// <summary>A bar whose progress the user drags; a change is told to the ProgressChanged handlers.</summary>
    public class SeekBar : Android.Views.View
    {
        private int _progress;

        public SeekBar(Android.Content.Context context) : base(context)
        {
        }

        public int Max { get; set; } = 100;

        public int Progress
        {
            get => _progress;
            set
            {
                var progress = Math.Max(0, Math.Min(Max, value));
                if (_progress == progress) return;
                _progress = progress;
                ProgressChanged?.Invoke(this, new ProgressChangedEventArgs(this, progress, false));
            }
        }

        public event EventHandler<ProgressChangedEventArgs> ProgressChanged;

        public class ProgressChangedEventArgs : EventArgs
        {
            public ProgressChangedEventArgs(SeekBar seekBar, int progress, bool fromUser)
            {
                SeekBar = seekBar;
                Progress = progress;
                FromUser = fromUser;
            }

            public SeekBar SeekBar { get; }

            public int Progress { get; }

            public bool FromUser { get; }
        }
    }
}

namespace Android.Widget
{
    public partial class ImageView
    {
        /// <summary>Whether the view resizes to keep its drawable's aspect ratio.</summary>
        public bool AdjustViewBounds { get; private set; }

        public virtual void SetAdjustViewBounds(bool adjustViewBounds) => AdjustViewBounds = adjustViewBounds;
    }
}
