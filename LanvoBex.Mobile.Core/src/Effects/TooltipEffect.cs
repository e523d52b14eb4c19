using System.Linq;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Effects
{
    /// <summary>
    /// Attached properties of a tooltip on a view: HasTooltip adds the platform effect
    /// (ControlTooltipEffect) that draws it, the others say what it shows and where, and
    /// TooltipVisible shows it (the platform sets it back to false once it is closed).
    /// </summary>
    public static class TooltipEffect
    {
        public static readonly BindableProperty HasTooltipProperty =
            BindableProperty.CreateAttached("HasTooltip", typeof(bool), typeof(TooltipEffect), false, propertyChanged: OnHasTooltipChanged);

        public static readonly BindableProperty TooltipVisibleProperty =
            BindableProperty.CreateAttached("TooltipVisible", typeof(bool), typeof(TooltipEffect), false);

        public static readonly BindableProperty TextProperty =
            BindableProperty.CreateAttached("Text", typeof(string), typeof(TooltipEffect), string.Empty);

        public static readonly BindableProperty TextColorProperty =
            BindableProperty.CreateAttached("TextColor", typeof(Color), typeof(TooltipEffect), Color.Default);

        public static readonly BindableProperty BackgroundColorProperty =
            BindableProperty.CreateAttached("BackgroundColor", typeof(Color), typeof(TooltipEffect), Color.Default);

        public static readonly BindableProperty PositionProperty =
            BindableProperty.CreateAttached("Position", typeof(TooltipPosition), typeof(TooltipEffect), TooltipPosition.Bottom);

        public static readonly BindableProperty ArrowProperty =
            BindableProperty.CreateAttached("Arrow", typeof(TooltipArrowPosition), typeof(TooltipEffect), TooltipArrowPosition.Center);

        public static readonly BindableProperty TextAlignProperty =
            BindableProperty.CreateAttached("TextAlign", typeof(TextAlignment), typeof(TooltipEffect), TextAlignment.Center);

        public static bool GetHasTooltip(BindableObject view) => (bool)view.GetValue(HasTooltipProperty);
        public static void SetHasTooltip(BindableObject view, bool value) => view.SetValue(HasTooltipProperty, value);

        public static bool GetTooltipVisible(BindableObject view) => (bool)view.GetValue(TooltipVisibleProperty);
        public static void SetTooltipVisible(BindableObject view, bool value) => view?.SetValue(TooltipVisibleProperty, value);

        public static string GetText(BindableObject view) => (string)view.GetValue(TextProperty);
        public static void SetText(BindableObject view, string value) => view.SetValue(TextProperty, value);

        public static Color GetTextColor(BindableObject view) => (Color)view.GetValue(TextColorProperty);
        public static void SetTextColor(BindableObject view, Color value) => view.SetValue(TextColorProperty, value);

        public static Color GetBackgroundColor(BindableObject view) => (Color)view.GetValue(BackgroundColorProperty);
        public static void SetBackgroundColor(BindableObject view, Color value) => view.SetValue(BackgroundColorProperty, value);

        public static TooltipPosition GetPosition(BindableObject view) => (TooltipPosition)view.GetValue(PositionProperty);
        public static void SetPosition(BindableObject view, TooltipPosition value) => view.SetValue(PositionProperty, value);

        public static TooltipArrowPosition GetArrow(BindableObject view) => (TooltipArrowPosition)view.GetValue(ArrowProperty);
        public static void SetArrow(BindableObject view, TooltipArrowPosition value) => view.SetValue(ArrowProperty, value);

        public static TextAlignment GetTextAlign(BindableObject view) => (TextAlignment)view.GetValue(TextAlignProperty);
        public static void SetTextAlign(BindableObject view, TextAlignment value) => view.SetValue(TextAlignProperty, value);

        private static void OnHasTooltipChanged(BindableObject bindable, object oldValue, object newValue)
        {
            if (!(bindable is View view))
            {
                return;
            }

            var effect = view.Effects.FirstOrDefault(e => e is ControlTooltipEffect);
            if ((bool)newValue && effect == null)
            {
                view.Effects.Add(new ControlTooltipEffect());
            }
            else if (!(bool)newValue && effect != null)
            {
                view.Effects.Remove(effect);
            }
        }
    }
}
