/*
 * Lists the Android status bar styles, with explicit values from zero to three.
 */
namespace LanvoBex.Mobile.Forms.PlatformConfiguration.Android
{
    public enum StatusBarTypes
    {
        Translucent=0,

        LightStatus=1,

        Immerse=2,

        Default=3
    }
}
