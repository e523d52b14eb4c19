/*
 * Shell renderer that gives each shell item's bottom navigation a CustomBottomNavAppearance. Once
 * the Shell is set, it turns off FitsSystemWindows on every direct child of its view group.
 */
using Android.Content;
using Android.OS;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;


namespace LanvoBex.Mobile.Droid.Renderers
{
    public class CustomShellRenderer:ShellRenderer
    {
        public CustomShellRenderer(Context context) : base(context)
        {
        }

        protected override IShellBottomNavViewAppearanceTracker CreateBottomNavViewAppearanceTracker(ShellItem shellItem)
        {
            return new CustomBottomNavAppearance(this, shellItem);
        }
        protected override void OnElementSet(Shell shell)
        {
            base.OnElementSet(shell);
            //workaround https://github.com/xamarin/Xamarin.Forms/issues/9737
            //this hack disable window fits. By default, it enabled.
            for (int i = 0; i < ViewGroup.ChildCount; i++)
            {
                // Only direct children are changed, and a null child is skipped.
                ViewGroup.GetChildAt(i)?.SetFitsSystemWindows(false);
            }
        }
    }
}
