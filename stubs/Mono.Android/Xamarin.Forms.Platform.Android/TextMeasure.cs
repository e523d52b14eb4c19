// Stand-in for the native measuring of Xamarin.Forms.Platform.Android's renderers: the size a view asks for,
// worked out from its text and font size (wide characters take a full em, others about half), plus the padding
// and minimum sizes of Android's controls.
using System;
using System.Linq;

namespace Xamarin.Forms.Platform.Android
{
    internal static class TextMeasure
    {
        public static SizeRequest Measure(VisualElement view, double widthConstraint, double heightConstraint)
        {
            switch (view)
            {
                case Label label:
                    return Text(label.FormattedText?.ToString() ?? label.Text, label.FontSize, widthConstraint, 0, 0);
                case Button button:
                    return Text(button.Text, button.FontSize, widthConstraint, 32, 48);
                case Entry entry:
                    return Text(string.IsNullOrEmpty(entry.Text) ? entry.Placeholder : entry.Text, entry.FontSize, widthConstraint, 16, 48);
                case Editor editor:
                    return Text(string.IsNullOrEmpty(editor.Text) ? editor.Placeholder : editor.Text, editor.FontSize, widthConstraint, 16, 48);
                case SearchBar searchBar:
                    return Text(string.IsNullOrEmpty(searchBar.Text) ? searchBar.Placeholder : searchBar.Text, searchBar.FontSize, widthConstraint, 64, 48);
                case Picker picker:
                    return Text(picker.SelectedItem?.ToString() ?? picker.Title, picker.FontSize, widthConstraint, 16, 48);
                case DatePicker datePicker:
                    return Text(datePicker.Date.ToString(datePicker.Format), datePicker.FontSize, widthConstraint, 16, 48);
                case TimePicker timePicker:
                    return Text(DateTime.Today.Add(timePicker.Time).ToString(timePicker.Format), timePicker.FontSize, widthConstraint, 16, 48);
                case Switch _:
                    return new SizeRequest(new Size(51, 31));
                case CheckBox _:
                case RadioButton _:
                    return new SizeRequest(new Size(32, 32));
                case ActivityIndicator _:
                    return new SizeRequest(new Size(48, 48));
                case ProgressBar _:
                case Slider _:
                    return new SizeRequest(new Size(Finite(widthConstraint, 200), 16));
                default:
                    return new SizeRequest(new Size(40, 40));
            }
        }

        static double Finite(double value, double fallback) => double.IsInfinity(value) || double.IsNaN(value) ? fallback : value;

        static SizeRequest Text(string text, double fontSize, double widthConstraint, double padding, double minHeight)
        {
            if (fontSize <= 0) fontSize = 14;
            var lineHeight = fontSize * 1.2;
            var available = Math.Max(fontSize, Finite(widthConstraint, double.PositiveInfinity) - padding);
            var lines = 0;
            double widest = 0;
            foreach (var line in (text ?? string.Empty).Split('\n'))
            {
                var width = line.Sum(c => c > 0x2E80 ? fontSize : fontSize * 0.55);
                var count = Math.Max(1, (int)Math.Ceiling(width / available));
                lines += count;
                widest = Math.Max(widest, Math.Min(width, available));
            }
            var size = new Size(widest + padding, Math.Max(minHeight, lines * lineHeight));
            return new SizeRequest(size, new Size(Math.Min(size.Width, fontSize * 2 + padding), size.Height));
        }
    }
}
