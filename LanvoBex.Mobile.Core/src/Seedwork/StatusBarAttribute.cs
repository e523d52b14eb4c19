/*
 * Class-level attribute that holds a status bar color and style. Both public constructors convert
 * their input to a Color and pass it to one private constructor.
 */
using System;
using Xamarin.CommunityToolkit.Effects;
using Xamarin.Forms;

namespace LanvoBex.Mobile.Core.Seedwork
{
    /// <summary>
    /// Inherited = false, so a subclass does not pick up its base class's status bar setting.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = false)]
    public class StatusBarAttribute : Attribute
    {
        /// <summary>
        /// Takes the color as a hex string parsed by Color.FromHex.
        /// </summary>
        public StatusBarAttribute(string statusBarColor, StatusBarStyle statusBarStyle = StatusBarStyle.Default)
            : this(Color.FromHex(statusBarColor), statusBarStyle)
        {
        }

        /// <summary>
        /// Takes components from 0 to 255; for example (255, 255, 255) is white.
        /// </summary>
        public StatusBarAttribute(int red, int green, int blue,
            StatusBarStyle statusBarStyle = StatusBarStyle.Default)
            : this(Color.FromRgb(red, green, blue), statusBarStyle)
        {
        }

        private StatusBarAttribute(Color statusBarColor, StatusBarStyle statusBarStyle = StatusBarStyle.Default)
        {
            StatusBarColor = statusBarColor;
            StatusBarStyle = statusBarStyle;
        }

        public Color StatusBarColor { get; }
        public StatusBarStyle StatusBarStyle { get; }
    }
}
