/*
 * Registers GalleryCarouselViewRenderer for GalleryCarouselView through the ExportRenderer
 * attribute, reusing the stock Android carousel renderer and changing only its scrolling touch
 * slop.
 */
using Android.Content;
using Android.Graphics.Drawables;
using Android.OS;
using Android.Runtime;
using Android.Views;

using AndroidX.RecyclerView.Widget;
using AndroidX.ViewPager2.Widget;

using LanvoBex.Mobile.Droid;
using LanvoBex.Mobile.Droid.Renderers;

using Xamarin.Forms;
using Xamarin.Forms.Platform.Android;

using AView = Android.Views.View;
using ALayoutChangeEventArgs = Android.Views.View.LayoutChangeEventArgs;
using ViewPager2Widget = AndroidX.ViewPager2.Widget.ViewPager2;
using AForms = Xamarin.Forms.Platform.Android.Platform;
using AColor = Android.Graphics.Color;
using PointF = Xamarin.Forms.Point;
using LanvoBex.Mobile.Core.Controls;
using MvvmCross.Binding.Extensions;

[assembly: ExportRenderer(typeof(GalleryCarouselView), typeof(GalleryCarouselViewRenderer))]
namespace LanvoBex.Mobile.Droid.Renderers
{
    public class GalleryCarouselViewRenderer : Xamarin.Forms.Platform.Android.CarouselViewRenderer
    {
        public GalleryCarouselViewRenderer(Context context) : base(context)
        {
            // Set in the constructor so the touch-slop value 1 applies before the view receives
            // any touch.
            this.SetScrollingTouchSlop(1);
        }
        /// <summary>
        /// Passes each scroll-state change to the base renderer unchanged.
        /// </summary>
        public override void OnScrollStateChanged(int state)
        {
            base.OnScrollStateChanged(state);
        }
    }
}
