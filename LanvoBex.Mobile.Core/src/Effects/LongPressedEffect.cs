/*
 * Routing effect resolved by the name LanvoBex.Mobile.LongPressedEffect. It also defines attached
 * Command and CommandParameter properties, both null by default, with static get and set
 * accessors.
 */
using System.Windows.Input;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Effects
{
    public class LongPressedEffect : RoutingEffect
    {
        public LongPressedEffect() : base("LanvoBex.Mobile.LongPressedEffect")
        {
        }

        /// <summary>
        /// Attached properties are stored on the view, not on the effect, so XAML sets them as
        /// LongPressedEffect.Command on any BindableObject.
        /// </summary>
        public static readonly BindableProperty CommandProperty =
        BindableProperty.CreateAttached("Command", typeof(ICommand), typeof(LongPressedEffect), (object)null);

        public static readonly BindableProperty CommandParameterProperty =
            BindableProperty.CreateAttached("CommandParameter", typeof(object), typeof(LongPressedEffect), (object)null);

        public static ICommand GetCommand(BindableObject view)
        {
            return (ICommand)view.GetValue(CommandProperty);
        }

        public static void SetCommand(BindableObject view, ICommand value)
        {
            view.SetValue(CommandProperty, value);
        }

        public static object GetCommandParameter(BindableObject view)
        {
            return view.GetValue(CommandParameterProperty);
        }

        public static void SetCommandParameter(BindableObject view, object value)
        {
            view.SetValue(CommandParameterProperty, value);
        }
    }
}
