/*
 * Gives each LayoutPopupPage the status bar height in device-independent units once the page gets
 * its renderer. The pixel height from RendererHelper is divided by display density, so 72 px at
 * density 3.0 becomes 24.
 */
using Android.Content;
using LanvoBex.Mobile.Core.Controls;
using LanvoBex.Mobile.Droid.Helpers;
using Rg.Plugins.Popup.Droid.Renderers;
using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

namespace LanvoBex.Mobile.Droid.Renderers
{
    public class LayoutPopupPageRenderer:PopupPageRenderer
    {
        public LayoutPopupPageRenderer(Context context):base(context)
        {

        }

        protected override void OnElementChanged(ElementChangedEventArgs<Page> e)
        {
            base.OnElementChanged(e);

            if (e.NewElement is LayoutPopupPage layoutPage)
            {
                layoutPage.StatusBarHeight =RendererHelper.GetStatusBarHeight(Context) / Context.Resources.DisplayMetrics.Density; 
            }
        }
    }
}
